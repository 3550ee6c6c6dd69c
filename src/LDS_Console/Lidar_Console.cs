/*
 * Drives a rotating range sensor over a serial port, draws each revolution as a point map and can
 * append raw revolutions to a text file. The Start button sets the speed and sends a start byte,
 * then launches three foreground threads that share this form's fields. ReadData syncs on the 0xFA
 * header and decodes three distance/energy readings per packet into one of four rotating buffers,
 * setting a ready flag for each finished revolution. drawMapDeal turns the next ready buffer into
 * coordinates in drawDataX/Y, and drawMap renders them into the picture box, with drawdealflag
 * passing those arrays between the two. All three loops end once run is cleared by Stop, closing
 * or a read failure, and their UI work goes through Invoke with message text handed over in
 * StrTemp.
 */
using LDS_Console;
using LDS_Console.Properties;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.IO.Ports;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace BraneRo
{
    /// <summary>
    /// Keeps all state in instance fields that the UI thread and the three worker threads share
    /// without locks; only drawdealflag is volatile, and each handoff relies on flags that one side
    /// sets and the other clears.
    /// </summary>
    public class Lidar_Console : Form
    {
        /// <summary>
        /// Count of packets reported bad, raised by packageErrorText and set to zero when the form
        /// loads.
        /// </summary>
        long crcErrorPackageCounter;
        /// <summary>
        /// Keeps the ReadData, drawMapDeal and drawMap loops alive; set true only after the sensor
        /// echoes the start command, and cleared by Stop, closing, a failed start or a read
        /// exception.
        /// </summary>
        bool run = false;
        /// <summary>
        /// Message text handed from worker threads to ResultText and ErrorText, which take no
        /// parameters because they run through the parameterless CtrlUI delegate.
        /// </summary>
        string StrTemp;
        /// <summary>
        /// True while the sensor runs; it picks the start/stop button images, decides whether Stop
        /// and ClosedApp send anything, and decides whether a speed change is sent to the device.
        /// </summary>
        bool bStart = false;
        /// <summary>
        /// Set by the two display buttons and cleared by reset; while set, both drawing threads
        /// also pick out the point at the chosen angle.
        /// </summary>
        bool bAngle_Display = false;
        /// <summary>
        /// Selects the capture buffer: false sends raw packets to lds_data_to_txtA, true to
        /// lds_data_to_txtB; it flips at each revolution boundary during a capture.
        /// </summary>
        bool SavetxtFlag = false;
        /// <summary>
        /// SaveCompleteA and SaveCompleteB mark which raw buffer holds a finished revolution;
        /// savePackages writes the one that is set and clears its flag.
        /// </summary>
        bool SaveCompleteA = false;
        bool SaveCompleteB = false;
        /// <summary>
        /// Armed by the capture dialog; while set, ReadData copies raw packets and savePackages
        /// writes whole revolutions until save_count reaches zero.
        /// </summary>
        bool capturePackage = false;
        /// <summary>
        /// Revolutions still to be written in the current capture, decremented once per file write.
        /// </summary>
        int save_count;
        /// <summary>
        /// Pixel coordinates, relative to the map centre, of each point of the revolution being
        /// drawn; drawMapDeal writes them and drawMap reads them. 10000 entries cover the largest
        /// index 2999 × 3 + 2 = 8999.
        /// </summary>
        double[] drawDataX = new double[10000];
        double[] drawDataY = new double[10000];
        /// <summary>
        /// Four distance buffers, one per revolution in the A→B→C→D rotation; packet number n fills
        /// indices 3n, 3n+1 and 3n+2 with 13-bit values from 0 to 8191.
        /// </summary>
        int[] drawDataA = new int[10000];
        int[] drawDataB = new int[10000];
        int[] drawDataC = new int[10000];
        int[] drawDataD = new int[10000];
        /// <summary>
        /// Matching 3-bit energy values from 0 to 7, taken from the top bits of each reading's high
        /// byte.
        /// </summary>
        byte[] energyDataA = new byte[10000];
        byte[] energyDataB = new byte[10000];
        byte[] energyDataC = new byte[10000];
        byte[] energyDataD = new byte[10000];
        /// <summary>
        /// Distance and energy of the point at the chosen display angle, set by drawMapDeal and
        /// shown by drawMap.
        /// </summary>
        double drawAngData = 0;
        double drawEnergyData = 0;
        volatile bool drawdealflag = false;//true from a frame's points worked out until drawMap has drawn them
        /// <summary>
        /// Index of the buffer ReadData is filling (0 = A … 3 = D); it advances at each packet
        /// number 0, which also marks the buffer just finished as ready.
        /// </summary>
        byte drawsaveflag = 0;
        /// <summary>
        /// Ready flags: ReadData sets one when its buffer holds a full revolution, and drawMapDeal
        /// clears it after converting that buffer.
        /// </summary>
        bool drawsaveflagA = false;
        bool drawsaveflagB = false;
        bool drawsaveflagC = false;
        bool drawsaveflagD = false;        
        /// <summary>
        /// Highest packet number of the revolution being drawn; that revolution holds (mapLoopCount
        /// + 1) × 3 points.
        /// </summary>
        int mapLoopCount = 0;
        /// <summary>
        /// Highest packet number of the revolution stored in each buffer, copied alongside it so
        /// drawMapDeal knows how many points to use.
        /// </summary>
        int mapLoopCountA = 0;
        int mapLoopCountB = 0;
        int mapLoopCountC = 0;
        int mapLoopCountD = 0;
        /// <summary>
        /// Highest packet number of the revolution just finished during a capture; savePackages
        /// writes (mapLoopCountS + 1) × 9 bytes.
        /// </summary>
        int mapLoopCountS = 0;
        /// <summary>
        /// Highest packet number of the last full revolution, used by DutyText for the measured
        /// speed; zero means no revolution has been counted yet.
        /// </summary>
        int mapLoopCountP = 0;
        /// <summary>
        /// Result of the last SpeedConfigure call; button_start_Click sends the start command only
        /// when it is true.
        /// </summary>
        bool SpeedCFlag = true;
        /// <summary>
        /// Frame sync byte. Every packet begins with it, so ReadData expects it as the last of each
        /// 9 bytes read after a header.
        /// </summary>
        const byte PkHeadJude = 0xFA;


        /// <summary>
        /// Raw bytes of one revolution for capture, nine per packet at offset PkNum × 9; the
        /// largest offset used is 2999 × 9 + 8 = 26999.
        /// </summary>
        private byte[] lds_data_to_txtA = new byte[90000];
        private byte[] lds_data_to_txtB = new byte[90000];
        /// <summary>
        /// Packet number, taken big-endian from the first two bytes after the header.
        /// </summary>
        int PkNum = 0;
        /// <summary>
        /// Divisor read from comboBox_mapScale by drawMapDeal once per frame; a distance equal to
        /// it is drawn 250 pixels from the centre.
        /// </summary>
        int mapScale = 0;
        /// <summary>
        /// Angle in degrees from numericUpDown_angle, folded into 0..359 by AngleDisplayChange.
        /// </summary>
        int DispalyAngle = 0;

        /// <summary>
        /// Settings store for the port, save folder and file tag; read in BraneRo_Load and written
        /// on closing or Exit.
        /// </summary>
        iniHelper ini = new iniHelper("config.ini");
       
        /// <summary>
        /// Number of ticks counted by timer1_Tick.
        /// </summary>
        int second = 0;
        bool languageflag = false;//true is English，false is Chinese
        /// <summary>
        /// Port list from the previous timer tick, compared against the fresh one.
        /// </summary>
        string[] SerialP;
        string[] ports;
        /// <summary>
        /// Length of richTextBox_result already coloured, so notify and ResultText colour only what
        /// they append. It is static and shared by the whole box; notify resets it when it empties
        /// the box, and so do reset and the language handlers.
        /// </summary>
        static int RichLength;

        /// <summary>
        /// Fills the port list and selects each entry in turn, which leaves the last port selected
        /// until BraneRo_Load restores the saved one; it then sets up the language from the current
        /// culture.
        /// </summary>
        public Lidar_Console()
        {
            InitializeComponent();

            RichLength = 0;
            this.Icon = Resources.icon;

            ports = SerialPort.GetPortNames();
            comboBox_serialPort.Items.AddRange(ports);
            SerialP = ports;

            for (int i = 0; i < ports.Length; i++)
            {
                this.comboBox_serialPort.SelectedItem = this.comboBox_serialPort.Items[i];
            }

            // Only the exact name zh-CN keeps Chinese; every other culture gets English. bStart is
            // always false in the constructor, so the English branch always ends up with the idle
            // button images.
            if (Thread.CurrentThread.CurrentCulture.Name == "zh-CN")
            {
                this.Icon = Resources.icon;
                this.englishToolStripMenuItem1.Checked = false;
                this.中文ToolStripMenuItem.Checked = true;
            }
            else
            {
                //en
                if (bStart)
                {
                    this.button_start.BackgroundImage = Resources.start_en2;
                    this.button_stop.BackgroundImage = Resources.stop1_en1;

                }
                else
                {
                    this.button_start.BackgroundImage = Resources.start_en1;
                    this.button_stop.BackgroundImage = Resources.stop2_en2;
                }

                languageflag = true;
                this.englishToolStripMenuItem1.Checked = true;
                this.中文ToolStripMenuItem.Checked = false;
                // The UI culture must be set before ApplyResource, which loads the localized
                // resources for the current UI culture.
                System.Threading.Thread.CurrentThread.CurrentUICulture = System.Globalization.CultureInfo.GetCultureInfo("en");
                this.ApplyResource();
            }
        }

        /// <summary>
        /// Appends a timestamped line in the given colour. It empties the box once it passes 5000
        /// characters, colours the range from RichLength to the new end and moves RichLength to the
        /// end. It must run on the UI thread, so worker threads reach it only inside Invoke.
        /// </summary>
        void notify(string str, Color color, RichTextBox rt)
        {
            if (rt.Text.Length > 5000)//Empty more than 5000 characters
            {
                rt.Text = "";
                RichLength = 0;
            }

            // s marks where the new text starts; if RichLength is out of step with the box, a
            // different range gets coloured.
            int s = RichLength;
            rt.AppendText(System.DateTime.Now.ToString("HH:mm:ss ") + str + "\r\n");
            int e = rt.TextLength;
            rt.Select(s, e - s);
            rt.SelectionColor = color;

            rt.SelectionStart = rt.Text.Length;
            RichLength = rt.Text.Length;
            rt.ScrollToCaret();
        }
        /// <summary>
        /// Parameterless callback used with Invoke to run UI updates from worker threads.
        /// </summary>
        delegate void CtrlUI();

        /// <summary>
        /// Opens the file in append mode, creating it if missing, then writes the value and a line
        /// break and closes it on every call, so each saved revolution is added at the end.
        /// </summary>
        void WriteFile(string Path, string Value)
        {
            StreamWriter sw = new StreamWriter(Path, true);
            sw.WriteLine(Value);
            sw.Flush();
            sw.Close();
        }
        /// <summary>
        /// Lets the user pick a folder and stores it with a trailing separator, so the tag and
        /// ".txt" can be appended directly.
        /// </summary>
        private void button_savePath_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog fbd = new FolderBrowserDialog();
            fbd.Description = "Select the data to save the location";
            DialogResult dr = fbd.ShowDialog();
            if (dr == System.Windows.Forms.DialogResult.OK && fbd.SelectedPath != "")
            {
                this.textBox_savePath.Text = fbd.SelectedPath + Path.DirectorySeparatorChar;
            }
        }

        /// <summary>
        /// Stores port, folder and tag in config.ini, then stops the sensor. Clearing run also ends
        /// the three worker loops, which are foreground threads and would otherwise keep the
        /// process running.
        /// </summary>
        private void BraneRo_FormClosing(object sender, FormClosingEventArgs e)
        {
            ini.WriteString("SERIAL", "PORT", comboBox_serialPort.Text);
            ini.WriteString("FILE", "PATH", textBox_savePath.Text);
            ini.WriteString("FILE", "TAG", textBox_tag.Text);
            ClosedApp();
            run = false;
        }

        /// <summary>
        /// Restores saved settings, using the current control values as defaults, and selects
        /// default list entries. comboBox_time is set before comboBox_Speed because selecting the
        /// speed raises comboBox_Speed_SelectedIndexChanged, which reads comboBox_time.Text to
        /// compute the resolution.
        /// </summary>
        private void BraneRo_Load(object sender, EventArgs e)
        {
            this.comboBox_serialPort.Text = ini.ReadString("SERIAL", "PORT", comboBox_serialPort.Text);
            this.PicZS.Image = Resources.black;
            this.textBox_savePath.Text = ini.ReadString("FILE", "PATH", textBox_savePath.Text);
            this.textBox_tag.Text = ini.ReadString("FILE", "TAG", textBox_tag.Text);

            this.comboBox_mapScale.SelectedIndex = 0;
            this.comboBox_BaudRate.SelectedIndex = 0;
            this.comboBox_time.SelectedIndex = 0;

            comboBox_Speed.SelectedIndex = 2;

            crcErrorPackageCounter = 0;

            this.Icon = Resources.icon;
        }

        /// <summary>
        /// Shows the measured speed based on the packet count of the last full revolution; ReadData
        /// calls it through Invoke at each packet number 0.
        /// </summary>
        void DutyText()
        {
            double speedactual;

            if (mapLoopCountP == 0)
            {
                return;//no whole revolution counted yet
            }
            // The divisor is three times the highest packet number, and the result is cut to two
            // decimals; e.g. mapLoopCountP 359 gives 1080000 / 1077 = 1002.78, truncated to 1002
            // and shown as 10.02.
            speedactual = (int)(1080000/(mapLoopCountP*3.00))/100.00 ;
            textBox_speedactual.Text = Convert.ToString(speedactual);

        }

        /// <summary>
        /// Appends StrTemp in green from RichLength to the end; unlike notify it adds no timestamp
        /// and never empties the box.
        /// </summary>
        void ResultText()
        {
            int s = RichLength;
            richTextBox_result.AppendText(StrTemp);
            int e = richTextBox_result.TextLength;
            richTextBox_result.Select(s, e - s);
            richTextBox_result.SelectionColor = Color.Green;

            richTextBox_result.SelectionStart = richTextBox_result.Text.Length;
            richTextBox_result.ScrollToCaret();
            RichLength = richTextBox_result.Text.Length;
        }

        /// <summary>
        /// Runs after a read failure: appends StrTemp, clears the run state, closes the port and
        /// reports it. Text += leaves the new text uncoloured and RichLength unchanged, and the 100
        /// ms sleep blocks the UI thread.
        /// </summary>
        void ErrorText()
        {
            richTextBox_result.Text += StrTemp;
            richTextBox_result.SelectionStart = richTextBox_result.Text.Length;
            richTextBox_result.ScrollToCaret();
            StrTemp = "";
            bStart = false;
            run = false;
            Thread.Sleep(100);
            serialPort_reader.Close();
            notify("UART Off", Color.Green, richTextBox_result);
            UART_Lable.Text = "UART Off";

            this.PicZS.Image = Resources.black;
        }

       
        /// <summary>
        /// Reads the angle box and folds 360 to 0 and -1 to 359, keeping DispalyAngle in 0..359;
        /// the drawing threads reach it only through Invoke.
        /// </summary>
        void AngleDisplayChange()
        {
            DispalyAngle = Convert.ToInt32(this.numericUpDown_angle.Value);

            if (DispalyAngle == 360)
            {
                DispalyAngle = 0;
            }

            if (DispalyAngle == -1)
            {
                DispalyAngle = 359;
            }
        }

        /// <summary>
        /// Counts one more bad packet.
        /// </summary>
        void packageErrorText()
        {
            crcErrorPackageCounter = crcErrorPackageCounter + 1;
            ShowPackageError();
        }

        void ShowPackageError()
        {
            string str = crcErrorPackageCounter.ToString();
        }

        /// <summary>
        /// Reader thread body. A packet is a 0xFA header followed by eight bytes, and each 9-byte
        /// read takes one packet's eight bytes plus the next header, so PkBuffer[8] must be 0xFA
        /// while the stream is aligned. States 1 and 2 require two aligned packets, which are
        /// discarded, before state 3 decodes data. Any misaligned read falls back to state 0, which
        /// hunts byte by byte for a header.
        /// </summary>
        void ReadData()
        {
            byte[] PkBuffer = new byte[9];
            byte tmpData = 0;
            int state = 0;
            // Number of the previous packet; at packet 0 it gives the size of the revolution just
            // completed.
            int lastPkNum = 0;
            // Becomes true at the first packet 0 after a capture is armed, so raw copies always
            // start at the beginning of a revolution; it is cleared when save_count reaches 0.
            bool saveflag = false;
            // Zeroed so DutyText shows nothing until a full revolution has been counted.
            mapLoopCountP = 0;

            PkNum = 0;
            SavetxtFlag = false;
            SaveCompleteA = false;
            SaveCompleteB = false;
            while (run)
            {
                try
                {
                    // Spins without sleeping until nine bytes are buffered, so the reads below
                    // always have their data available; it is also where the thread notices run
                    // going false after data stops arriving.
                    while (serialPort_reader.BytesToRead < 9)
                    {
                        if (run == false)
                        {
                            return;
                        }
                    }

                    switch (state)
                    {
                        case 0:

                            // Discards single bytes until a header byte appears; that byte serves
                            // as the header of the packet read in state 1.
                            tmpData = (byte)serialPort_reader.ReadByte();
                            if (tmpData == PkHeadJude)
                            {
                                state = 1;
                            }

                            break;
                        case 1:
                            // Only the trailing byte is checked here; this packet's contents are
                            // not used.
                            serialPort_reader.Read(PkBuffer, 0, 9);
                            if (PkBuffer[8] == PkHeadJude)
                            {
                                state = 2;
                            }
                            else
                            {
                                state = 0;
                            }

                            break;
                        case 2:
                            serialPort_reader.Read(PkBuffer, 0, 9);
                            if (PkBuffer[8] == PkHeadJude)
                            {
                                state = 3;
                            }
                            else
                            {
                                state = 0;
                            }

                            break;
                        case 3:
                            serialPort_reader.Read(PkBuffer, 0, 9);
                            if (PkBuffer[8] != PkHeadJude)
                            {
                                state = 0;
                                break;
                            }

                            // E.g. bytes 0x01 and 0x2C give 1 × 256 + 44 = 300.
                            PkNum = PkBuffer[1] + PkBuffer[0] * 256;

                            // Both bytes are unsigned, so only the upper bound filters packets; it
                            // keeps index 3n + 2 inside the 10000-entry buffers.
                            if (PkNum < 3000 && PkNum >= 0)
                            {
                                // Packet 0 starts a new revolution. The buffer being filled goes
                                // to drawMapDeal with the size of the revolution just finished,
                                // and writing moves to the next buffer in A→B→C→D order. E.g. with
                                // drawsaveflag 0 and lastPkNum 359, buffer A is marked ready with
                                // mapLoopCountA 359, and this packet 0 is written into B.
                                if (PkNum == 0)
                                {
                                    if (capturePackage)
                                    {
                                        // Size of the revolution the capture code is about to
                                        // save.
                                        mapLoopCountS = lastPkNum;
                                    }

                                    if (drawsaveflag == 0)
                                    {
                                        drawsaveflagA = true;
                                        drawsaveflag = 1;
                                        mapLoopCountA = lastPkNum;
                                        mapLoopCountP = lastPkNum;
                                    }
                                    else if (drawsaveflag == 1)
                                    {
                                        drawsaveflag = 2;
                                        mapLoopCountB = lastPkNum;
                                        mapLoopCountP = lastPkNum;
                                        drawsaveflagB = true;
                                    }
                                    else if (drawsaveflag == 2)
                                    {
                                        drawsaveflag = 3;
                                        mapLoopCountC = lastPkNum;
                                        mapLoopCountP = lastPkNum;
                                        drawsaveflagC = true;
                                    }
                                    else if (drawsaveflag == 3)
                                    {
                                        drawsaveflag = 0;
                                        mapLoopCountD = lastPkNum;
                                        mapLoopCountP = lastPkNum;
                                        drawsaveflagD = true;
                                    }

                                    // Always true on this worker thread; Invoke blocks the reader
                                    // until the UI thread has updated the speed box.
                                    if (this.InvokeRequired)
                                    {
                                        this.Invoke(new CtrlUI(DutyText));
                                    }
                                }
                                // Only packet 0 starts a new count, so the size of a revolution is
                                // whatever number came just before the next 0.
                                lastPkNum = PkNum;

                                // Each reading is a low byte plus the low 5 bits of a high byte,
                                // giving 0..8191, and the high byte's top 3 bits are the energy
                                // 0..7. E.g. high 0x65 and low 0x10 give distance 5 × 256 + 16 =
                                // 1296 and energy 0x60 >> 5 = 3.
                                if(drawsaveflag ==0)
                                {
                                    drawDataA[PkNum * 3 + 0] = PkBuffer[3] + (PkBuffer[2] & 0x1F) * 256;
                                    drawDataA[PkNum * 3 + 1] = PkBuffer[5] + (PkBuffer[4] & 0x1F) * 256;
                                    drawDataA[PkNum * 3 + 2] = PkBuffer[7] + (PkBuffer[6] & 0x1F) * 256;

                                    energyDataA[PkNum * 3 + 0] = (byte)((PkBuffer[2] & 0xE0) >> 5);
                                    energyDataA[PkNum * 3 + 1] = (byte)((PkBuffer[4] & 0xE0) >> 5);
                                    energyDataA[PkNum * 3 + 2] = (byte)((PkBuffer[6] & 0xE0) >> 5);
                                }
                                else if (drawsaveflag == 1)
                                {
                                    drawDataB[PkNum * 3 + 0] = PkBuffer[3] + (PkBuffer[2] & 0x1F) * 256;
                                    drawDataB[PkNum * 3 + 1] = PkBuffer[5] + (PkBuffer[4] & 0x1F) * 256;
                                    drawDataB[PkNum * 3 + 2] = PkBuffer[7] + (PkBuffer[6] & 0x1F) * 256;

                                    energyDataB[PkNum * 3 + 0] = (byte)((PkBuffer[2] & 0xE0) >> 5);
                                    energyDataB[PkNum * 3 + 1] = (byte)((PkBuffer[4] & 0xE0) >> 5);
                                    energyDataB[PkNum * 3 + 2] = (byte)((PkBuffer[6] & 0xE0) >> 5);
                                }
                                else if (drawsaveflag == 2)
                                {
                                    drawDataC[PkNum * 3 + 0] = PkBuffer[3] + (PkBuffer[2] & 0x1F) * 256;
                                    drawDataC[PkNum * 3 + 1] = PkBuffer[5] + (PkBuffer[4] & 0x1F) * 256;
                                    drawDataC[PkNum * 3 + 2] = PkBuffer[7] + (PkBuffer[6] & 0x1F) * 256;

                                    energyDataC[PkNum * 3 + 0] = (byte)((PkBuffer[2] & 0xE0) >> 5);
                                    energyDataC[PkNum * 3 + 1] = (byte)((PkBuffer[4] & 0xE0) >> 5);
                                    energyDataC[PkNum * 3 + 2] = (byte)((PkBuffer[6] & 0xE0) >> 5);
                                }
                                else
                                {
                                    drawDataD[PkNum * 3 + 0] = PkBuffer[3] + (PkBuffer[2] & 0x1F) * 256;
                                    drawDataD[PkNum * 3 + 1] = PkBuffer[5] + (PkBuffer[4] & 0x1F) * 256;
                                    drawDataD[PkNum * 3 + 2] = PkBuffer[7] + (PkBuffer[6] & 0x1F) * 256;

                                    energyDataD[PkNum * 3 + 0] = (byte)((PkBuffer[2] & 0xE0) >> 5);
                                    energyDataD[PkNum * 3 + 1] = (byte)((PkBuffer[4] & 0xE0) >> 5);
                                    energyDataD[PkNum * 3 + 2] = (byte)((PkBuffer[6] & 0xE0) >> 5);
                                }
                                // From the first packet 0 on, every packet's nine bytes, including
                                // the next header, are copied to the current raw buffer. At each
                                // later packet 0 the buffer just completed is flagged and the
                                // other one takes over, so one is written while the next fills.
                                if (capturePackage)
                                {
                                    if (PkNum == 0 || (saveflag == true))
                                    {
                                        if (PkNum == 0)
                                        {
                                            // saveflag is still false at the first packet 0 after
                                            // arming, so nothing is flagged then; the toggle
                                            // happens only once a full revolution has been copied.
                                            if (saveflag)
                                            {
                                                if (SavetxtFlag == false)
                                                {
                                                    SavetxtFlag = true;
                                                    SaveCompleteA = true;
                                                }
                                                else
                                                {
                                                    SavetxtFlag = false;
                                                    SaveCompleteB = true;
                                                }
                                            }
                                        }
                                        if (SavetxtFlag == false)
                                        {
                                            for (int count = 0; count < 9; count++)
                                            {
                                                lds_data_to_txtA[PkNum * 9 + count] = PkBuffer[count];
                                            }
                                        }
                                        else
                                        {
                                            for (int count = 0; count < 9; count++)
                                            {
                                                lds_data_to_txtB[PkNum * 9 + count] = PkBuffer[count];
                                            }
                                        }
                                        saveflag = true;
                                    }


                                    // The file is written on this reader thread, so no serial data
                                    // is taken while the text is built and appended.
                                    if (SaveCompleteA == true || SaveCompleteB == true)
                                    {
                                        savePackages();
                                    }

                                    // Stops copying once the requested count is written;
                                    // savePackages has already cleared capturePackage, so no new
                                    // capture begins until one is armed again.
                                    if (save_count == 0)
                                    {
                                        saveflag = false;
                                    }
                                }
                            }
                            break;
                        default:
                            state = 0;
                            break;
                    }
                }
                catch
                {
                    // Any exception here, such as a closed port or a failed read, ends all three
                    // loops and shuts the port. The UI is reset through Invoke, which is always
                    // required on this thread, and the buffer rotation goes back to 0 so that a
                    // later start begins at buffer A.
                    run = false;
                    Thread.Sleep(100);
                    this.serialPort_reader.Close();
                    this.releaseSerialPort_reader();
                    if (this.InvokeRequired)
                    {                      
                        if (languageflag)
                        {
                            StrTemp = "Data exception!\r\n";
                        }
                        else
                        {
                            StrTemp = "数据异常!\r\n";
                        }

                        run = false;
                        drawsaveflag = 0;
                        mapLoopCountC = 0;
                        drawsaveflagA = false;
                        drawsaveflagB = false;
                        drawsaveflagC = false;
                        drawsaveflagD = false;
                        drawdealflag = false;
                        // Runs on the UI thread and blocks this thread until the button images and
                        // the stop message are updated; ErrorText then closes the port again and
                        // logs the error.
                        this.Invoke(new CtrlUI(delegate
                        {
                            if (!languageflag)
                            {
                                button_stop.BackgroundImage = Resources.stop2_cn2;
                                button_start.BackgroundImage = Resources.start_cn1;
                                notify("停止", Color.Red, richTextBox_result);
                            }
                            else
                            {
                                button_stop.BackgroundImage = Resources.stop2_en2;
                                button_start.BackgroundImage = Resources.start_en1;
                                notify("Stop", Color.Red, richTextBox_result);
                            }
                        }));

                        bStart = false;
                        
                        this.Invoke(new CtrlUI(ErrorText));
                    }
                }
            }
        }

        /// <summary>
        /// Writes the completed raw buffer (A or B) as hex, nine bytes per line, zeroing each byte
        /// as it goes, and appends the text to path + tag + ".txt". E.g. mapLoopCountS 359 gives
        /// 360 × 9 = 3240 bytes on 360 lines, and WriteLine adds one more line break, so a blank
        /// line separates revolutions.
        /// </summary>
        void savePackages()
        {

            string strsave = "";

             for (int count = 0; count < (mapLoopCountS + 1) * 9; count++)
             {
                if (SaveCompleteA == true)
                {
                    strsave = strsave + lds_data_to_txtA[count].ToString("X2") + " ";
                    if (count % 9 == 8)
                    {
                        strsave = strsave + "\r\n";
                    }
                    lds_data_to_txtA[count] = 0;
                }
                else if (SaveCompleteB == true)
                {
                    strsave = strsave + lds_data_to_txtB[count].ToString("X2") + " ";
                    if (count % 9 == 8)
                    {
                        strsave = strsave + "\r\n";
                    }
                    lds_data_to_txtB[count] = 0;
                }
             }
                WriteFile(this.textBox_savePath.Text + this.textBox_tag.Text + ".txt", strsave);
                // Clears only the flag just written.
                if(SaveCompleteA == true)
                {
                    SaveCompleteA = false;
                }
                else if(SaveCompleteB == true)
                {
                    SaveCompleteB = false;
                }
                else
                {
                    SaveCompleteA = false;
                    SaveCompleteB = false;
                }

                // Drops by one per revolution written; at zero the user is told, the capture is
                // disarmed and both completion flags are cleared.
                save_count--;
                if (save_count == 0)
                {
                    // Reads the text boxes from this worker thread to build the message, then
                    // shows it through Invoke.
                    if (this.InvokeRequired)
                    {
                        if (!languageflag)
                        {
                            StrTemp = this.textBox_data_num.Text + "圈数据储存完华!(" + this.textBox_savePath.Text + this.textBox_tag.Text + ".txt)\r\n";
                        }
                        else
                        {
                            StrTemp = this.textBox_data_num.Text + "Circle data is stored!(" + this.textBox_savePath.Text + this.textBox_tag.Text + ".txt)\r\n";
                        }
                        this.Invoke(new CtrlUI(ResultText));
                    }
                    capturePackage = false;
                    SaveCompleteA = false;
                    SaveCompleteB = false;
                }

        }


        /// <summary>
        /// Arms a capture of the number of revolutions typed in textBox_data_num, after the
        /// overwrite dialog for the current language; copying starts at the next packet 0 while the
        /// sensor runs.
        /// </summary>
        private void button_capture_data_Click(object sender, EventArgs e)
        {
            short circles;
            // AllowLeadingSign lets a value such as "-3" through as well; text outside the short
            // range fails here.
            if (!short.TryParse(this.textBox_data_num.Text, System.Globalization.NumberStyles.AllowLeadingSign, null, out circles))
            {
                return;//not a number of circles: nothing is asked, deleted or captured
            }
            if (!languageflag)
            {
                file_exists();
            }
            else{
                 file_exists_en();
             }
        }

        /// <summary>
        /// English variant of file_exists that shows Form5 instead of Form4. If the target file
        /// exists, Yes deletes it and arms the capture, Cancel returns false and changes nothing,
        /// and any other result returns true without arming. With no file, the capture is armed
        /// directly.
        /// </summary>
        bool file_exists_en()
        {
            if (File.Exists(this.textBox_savePath.Text + this.textBox_tag.Text + ".txt"))
            {
                Form5 fe = new Form5();
                DialogResult result = fe.ShowDialog();
                if (result == DialogResult.Yes)
                {
                    File.Delete(this.textBox_savePath.Text + this.textBox_tag.Text + ".txt");
                    capturePackage = true;
                    // Parses in base 10 the same text TryParse has already accepted.
                    save_count = Convert.ToInt16(textBox_data_num.Text, 10);
                    return true;
                }
                else if (result == DialogResult.Cancel)
                {
                    return false;
                }
            }
            else
            {
                capturePackage = true;
                save_count = Convert.ToInt16(textBox_data_num.Text, 10);
            }
            return true;

        }
        /// <summary>
        /// Chinese-language variant of file_exists_en, with the same rules except that a Yes falls
        /// through to the final return true.
        /// </summary>
        bool file_exists()
        {
            if (File.Exists(this.textBox_savePath.Text + this.textBox_tag.Text + ".txt")) 
            {
                Form4 fe = new Form4();
                DialogResult result = fe.ShowDialog();
                if (result == DialogResult.Yes)
                {
                    File.Delete(this.textBox_savePath.Text + this.textBox_tag.Text + ".txt");
                    capturePackage = true;
                    save_count = Convert.ToInt16(textBox_data_num.Text, 10);
                }
                else if (result == DialogResult.Cancel)
                {
                    return false;
                }
            }
            else
            {
                capturePackage = true;
                save_count = Convert.ToInt16(textBox_data_num.Text, 10);
            }
            return true;
        }

        /// <summary>
        /// Must run on the UI thread; Convert.ToInt16 throws if the selected scale text is not a
        /// number.
        /// </summary>
        void getMapScale()
        {
            mapScale = Convert.ToInt16(this.comboBox_mapScale.Text);
        }
        /// <summary>
        /// Render thread. Whenever drawdealflag is set, it draws one red pixel per point from
        /// drawDataX/Y onto a new bitmap with its origin at the centre, adds a blue line to the
        /// chosen angle if one is on, and clears the flag so drawMapDeal can compute the next
        /// frame. It then swaps the bitmap into pictureBox_map on the UI thread, and it spins
        /// without sleeping while nothing is ready.
        /// </summary>
        void drawMap()
        {
            int localX;

            while (run)
            {
                int AngleTemp = 0;
                double x = 0, y = 0;

                if (drawdealflag == true)
                {
                    // Reads pictureBox_map's size from this thread to size the bitmap.
                    System.Drawing.Bitmap Dbmp = new System.Drawing.Bitmap(pictureBox_map.Width, pictureBox_map.Height);
                    Graphics g = Graphics.FromImage(Dbmp);
                    Bitmap pixel = new Bitmap(1, 1);

                    pixel.SetPixel(0, 0, Color.Red);

                    // Moves the origin to the centre so the signed coordinates from drawMapDeal
                    // spread around it.
                    g.TranslateTransform(pictureBox_map.Width / 2, pictureBox_map.Height / 2);

                    g.ScaleTransform(1, 1);
                    if (bAngle_Display == true)
                    {
                        Pen bluepen = new Pen(Color.Blue,1);

                        if (this.InvokeRequired)
                        {
                            this.Invoke(new CtrlUI(AngleDisplayChange));
                        }
                        AngleTemp = DispalyAngle;

                        // Converts degrees to a point index; e.g. 1080 points at 90° give 1079 ×
                        // 90 / 360 = 269.75, truncated to 269.
                        AngleTemp = (int)(((mapLoopCount + 1) * 3 - 1) * AngleTemp / 360.0);

                        // Applies the same three-quarter-turn offset as drawMapDeal, but it wraps
                        // by subtracting N + 1 where drawMapDeal subtracts N - 1 (N =
                        // (mapLoopCount + 1) × 3), and it uses 120 / (mapLoopCount + 1) degrees
                        // per index, which is 360 / N.
                        localX = (int)((mapLoopCount + 1) * 3 *0.75) + AngleTemp;   

                        if (localX >= (mapLoopCount + 1) * 3 - 1)
                        {
                            localX = localX - ((mapLoopCount + 1) * 3 + 1);
                        }
                        // Both axes start from the same radius, and the cos and sin below split it
                        // into x and y.
                        x = drawAngData  / mapScale;  //map scale, width 500 pixel 500mm
                        y = drawAngData  / mapScale;


                        x = x * 250 * Math.Cos(localX * 120 / (mapLoopCount+1.0) * 3.14159 / 180) + 0.5;
                        y = y * 250 * Math.Sin(localX * 120 / (mapLoopCount+1.0) * 3.14159 / 180) + 0.5;

                        g.DrawLine(bluepen,new Point(0,0), new Point((int)x, (int)y));
                        bluepen.Dispose();

                        // Logs the selected point's distance and energy on every frame while the
                        // angle display is on.
                        if (this.InvokeRequired)
                        {
                            if (!languageflag)
                            {
                                StrTemp = "距离:" + Convert.ToString((int)drawAngData) + "cm 能量:" + Convert.ToString((int)drawEnergyData) + "\r\n";
                            }
                            else
                            {
                                StrTemp = "Distance:" + Convert.ToString((int)drawAngData) + "cm Energy:" + Convert.ToString((int)drawEnergyData) + "\r\n";
                            }

                            this.Invoke(new CtrlUI(ResultText));
                        }

                    }

                    // One pixel per point of the revolution; entries past (mapLoopCount + 1) × 3
                    // are ignored.
                    for (int count = 0; count < (mapLoopCount + 1) * 3;count++)
                    {
                        g.DrawImage(pixel, (int)drawDataX[count], (int)drawDataY[count]);
                    }
                    // Cleared before the swap, so drawMapDeal may already be rewriting drawDataX/Y
                    // while the finished bitmap goes to the UI; the pixels were all drawn from the
                    // arrays before this point.
                    drawdealflag = false;
                    pixel.Dispose();
                    g.Dispose();
                    // The old image is disposed only after the picture box no longer refers to it.
                    this.Invoke(new CtrlUI(delegate
                    {
                        System.Drawing.Image oldImage = this.pictureBox_map.Image;
                        this.pictureBox_map.Image = Dbmp;
                        if (oldImage != null)
                        {
                            oldImage.Dispose();
                        }
                    }));
                }

            }
        }

        /// <summary>
        /// Redraws the map from buffer A on the UI thread, using the same geometry as drawMap's
        /// angle line. After reset has zeroed buffer A, and once mapScale is non-zero, every point
        /// lands at the centre because 0 × 250 × cos + 0.5 truncates to 0.
        /// </summary>
        void drawMapClear()
        {
            int localX;

            System.Drawing.Bitmap Dbmp = new System.Drawing.Bitmap(pictureBox_map.Width, pictureBox_map.Height);
            Graphics g = Graphics.FromImage(Dbmp);
            Bitmap pixel = new Bitmap(1, 1);

            pixel.SetPixel(0, 0, Color.Red);

            g.TranslateTransform(pictureBox_map.Width / 2, pictureBox_map.Height / 2);
            g.ScaleTransform(1, 1);
            for (int count = 0; count < (mapLoopCount + 1) * 3; count++)
            {
                double x = 0, y = 0;

                x = (double)drawDataA[count]  / mapScale;  //map scale, width 500 pixel 500mm
                y = (double)drawDataA[count]  / mapScale;
                
                localX = (int)((mapLoopCount + 1) * 3 * 0.75) + count;  

                if (localX >= (mapLoopCount + 1) * 3 - 1)
                {
                    localX = localX - ((mapLoopCount + 1) * 3 + 1);
                }
                x = x * 250 * Math.Cos(localX * 120 / ((mapLoopCount + 1) * 1.0) * 3.14159 / 180) + 0.5;
                y = y * 250 * Math.Sin(localX * 120 / ((mapLoopCount + 1) * 1.0) * 3.14159 / 180) + 0.5;
                g.DrawImage(pixel, (int)x, (int)y);
            }
            this.pictureBox_map.Image = Dbmp;
            g.Dispose();
        }

        /// <summary>
        /// Conversion thread. Whenever drawdealflag is clear and some buffer is ready, it turns the
        /// next buffer in A→B→C→D order into drawDataX/Y, sets drawdealflag for drawMap, and clears
        /// that buffer's ready flag. DrawAflag follows the same order as ReadData's drawsaveflag,
        /// and both start at 0.
        /// </summary>
        void drawMapDeal()
        {
            byte DrawAflag = 0;
            int localX;

            mapLoopCount = 0;
            while (run)
            {
                int angTemp = 0;
                double x = 0, y = 0;

                if (drawdealflag == false && (drawsaveflagA == true || drawsaveflagB == true || drawsaveflagC == true || drawsaveflagD == true))
                {
                    if (this.InvokeRequired)
                    {
                        // Reads the scale from the UI each frame, so a new selection takes effect
                        // on the next revolution.
                        this.Invoke(new CtrlUI(getMapScale));
                    }

                    // If the expected buffer is not ready while another is, mapLoopCount keeps its
                    // previous value and the loop below leaves x and y at 0, putting every
                    // coordinate at 0.5.
                    if (DrawAflag == 0)
                    {
                        if (drawsaveflagA == true)
                        {
                            mapLoopCount = mapLoopCountA;
                        }
                    }
                    else if (DrawAflag == 1)
                    {
                        if (drawsaveflagB == true)
                        {
                            mapLoopCount = mapLoopCountB;
                        }
                    }
                    else if (DrawAflag == 2)
                    {
                        if (drawsaveflagC == true)
                        {
                            mapLoopCount = mapLoopCountC;
                        }
                    }
                    else
                    {
                        if (drawsaveflagD == true)
                        {
                            mapLoopCount = mapLoopCountD;
                        }
                    }

                    if (bAngle_Display == true)
                    {
                        if (this.InvokeRequired)
                        {
                            this.Invoke(new CtrlUI(AngleDisplayChange));
                        }
                        angTemp = DispalyAngle;

                        // Same degree-to-index conversion as drawMap; the distance and energy come
                        // from the raw index angTemp, not from the rotated localX.
                        angTemp = (int)(((mapLoopCount + 1) * 3 - 1) * angTemp / 360.0);

                        localX = (int)((mapLoopCount + 1) * 3 * 0.75) + angTemp;

                        if (localX >= (mapLoopCount + 1) * 3 - 1)
                        {
                            localX = localX - ((mapLoopCount + 1) * 3 + 1);
                        }
                        if (DrawAflag == 0)
                        {
                            if (drawsaveflagA == true)
                            {
                                drawAngData = drawDataA[angTemp];
                                drawEnergyData = energyDataA[angTemp];
                            }
                        }
                        else if(DrawAflag == 1)
                        {
                            if (drawsaveflagB == true)
                            {
                                drawAngData = drawDataB[angTemp];
                                drawEnergyData = energyDataB[angTemp];
                            }
                        }
                        else if (DrawAflag == 2)
                        {
                            if (drawsaveflagC == true)
                            {
                                drawAngData = drawDataC[angTemp];
                                drawEnergyData = energyDataC[angTemp];
                            }
                        }
                        else
                        {
                            if (drawsaveflagD == true)
                            {
                                drawAngData = drawDataD[angTemp];
                                drawEnergyData = energyDataD[angTemp];
                            }
                        }
                        
                    }
                    for (int count = 0; count < (mapLoopCount + 1) * 3; count++)
                    {
                        x = 0;
                        y = 0;
                        if (DrawAflag == 0)
                        {
                            if (drawsaveflagA == true)
                            {
                                x = (double)drawDataA[count] / mapScale;  //map scale, width 500 pixel 500mm
                                y = (double)drawDataA[count] / mapScale;
                            }
                        }
                        else if (DrawAflag == 1)
                        {
                            if (drawsaveflagB == true)
                            {
                                x = (double)drawDataB[count] / mapScale;  //map scale, width 500 pixel 500mm
                                y = (double)drawDataB[count] / mapScale;
                            }
                        }
                        else if (DrawAflag == 2)
                        {
                            if (drawsaveflagC == true)
                            {
                                x = (double)drawDataC[count] / mapScale;  //map scale, width 500 pixel 500mm
                                y = (double)drawDataC[count] / mapScale;
                            }
                        }
                        else
                        {
                            if (drawsaveflagD == true)
                            {
                                x = (double)drawDataD[count] / mapScale;  //map scale, width 500 pixel 500mm
                                y = (double)drawDataD[count] / mapScale;
                            }
                        }
                        
                        // Rotates the sweep by three quarters of a revolution and wraps it. With
                        // mapLoopCount 359 (N = 1080), point 0 sits at 810, point 268 at 1078, and
                        // point 269 reaches 1079 and wraps to 0.
                        localX = (int)((mapLoopCount + 1) * 3 * 0.75) + count;
                        if (localX >= (mapLoopCount + 1) * 3 - 1)
                        {
                            localX = localX - ((mapLoopCount + 1) * 3 - 0x01);
                        }

                        // The constant divided by (mapLoopCount + 1) is the step in radians
                        // between consecutive indices; the + 0.5 is added before drawMap truncates
                        // the value to int.
                        drawDataX[count] = x * 250 * Math.Cos(localX * 2.0967933 / ((mapLoopCount + 1))) + 0.5;
                        drawDataY[count] = y * 250 * Math.Sin(localX * 2.0967933 / ((mapLoopCount + 1))) + 0.5;
                    }
                    // Hands the coordinates to drawMap; this thread leaves drawDataX/Y alone until
                    // drawMap clears the flag.
                    drawdealflag = true;
                    // Advances only when the expected buffer was actually ready, so the rotation
                    // never skips a buffer.
                    if (DrawAflag == 0)
                    {
                        if (drawsaveflagA == true)
                        {
                            drawsaveflagA = false;
                            DrawAflag = 1;
                        }
                    }
                    else if (DrawAflag == 1)
                    {
                        if (drawsaveflagB == true)
                        {
                            drawsaveflagB = false;
                            DrawAflag = 2;
                        }
                    }
                    else if (DrawAflag == 2)
                    {
                        if (drawsaveflagC == true)
                        {
                            drawsaveflagC = false;
                            DrawAflag = 3;
                        }
                    }
                    else
                    {
                        if (drawsaveflagD == true)
                        {
                            drawsaveflagD = false;
                            DrawAflag = 0;
                        }
                    }

                }
            }
        }

        /// <summary>
        /// Opens the port named in the list with the given timeouts. If the port was already open,
        /// it first clears run, waits 500 ms so the worker loops can end, and disposes and closes
        /// the port.
        /// </summary>
        void openSerialPort_reader(int writeTimeOut, int readTimeOut)
        {
            if (this.serialPort_reader.IsOpen)
            {

                run = false;
                Thread.Sleep(500);
                this.serialPort_reader.Dispose();
                this.serialPort_reader.Close();

                notify("串口打开", Color.Green, richTextBox_result);
                this.UART_Lable.Text = "串口打开";
            }

            this.serialPort_reader.PortName = comboBox_serialPort.Text;

            this.serialPort_reader.Open();
            this.serialPort_reader.WriteTimeout = writeTimeOut;
            this.serialPort_reader.ReadTimeout = readTimeOut;
        }

        /// <summary>
        /// Disposes and closes serialPort_reader.
        /// </summary>
        void releaseSerialPort_reader()
        {
            this.serialPort_reader.Dispose();
            this.serialPort_reader.Close();
        }

        /// <summary>
        /// Like notify but without the timestamp; when it empties the box it leaves RichLength
        /// unchanged.
        /// </summary>
        void richTextBox_result_Text(string str, Color color, RichTextBox rt)
        {
            if (rt.Text.Length > 5000)//Empty more than 5000 characters
            {
                rt.Text = "";
            }
			
            int s = RichLength;
            rt.AppendText(str + "\r\n");

            int e = rt.TextLength;
            rt.Select(s, e - s);
            rt.SelectionColor = color;

            rt.SelectionStart = rt.Text.Length;
            RichLength = rt.Text.Length;
            rt.ScrollToCaret();
        }

        /// <summary>
        /// Checks a packet whose bytes after the header are in data. The header 0xFA and data[0]
        /// form the first little-endian 16-bit word, and the remaining words are read from data at
        /// offsets 1, 3, 5 and so on. The 32-bit sum is folded to 15 bits and compared with the
        /// little-endian value at data[19..20]. E.g. PkSize 22 sums 10 words covering the header
        /// and data[0..18].
        /// </summary>
        bool checkSum(byte[] data, int PkSize)
        {
            UInt32 chk32;
            UInt16 chk16, CheckSum;
            UInt16[] Data = new UInt16[PkSize / 2 - 1];
            byte[] buf = new byte[2];

            buf[0] = PkHeadJude;
            buf[1] = data[0];

            for (int i = 0; i < PkSize / 2 - 1; i++)
            {
                if (i == 0)
                {
                    Data[i] = BitConverter.ToUInt16(buf, 0);
                }
                else
                {
                    Data[i] = BitConverter.ToUInt16(data, 2 * i - 1);
                }
            }

            chk32 = 0;
            for (int i = 0; i < PkSize / 2 - 1; i++)
            {
                chk32 += Data[i];
            }

            // Adds the bits above bit 14 back into the low 15 bits; e.g. 0x12345 gives 0x2345 +
            // 0x2 = 0x2347, which is then masked to 15 bits.
            chk16 = (UInt16)((chk32 & 0x7FFF) + (chk32 >> 15));
            chk16 &= 0x7fff;
            CheckSum = BitConverter.ToUInt16(data, 19);

            if (chk16 != CheckSum)
            {
                return false;
            }

            return true;
        }

        private void groupBox_no_move_Enter(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Reads a two-byte little-endian length, then that many bytes, e.g. 0x10 0x00 asks for 16.
        /// A short read shows a message, releases the port and returns null.
        /// </summary>
        byte[] readDataFromDsp()
        {
            byte[] lenth = new byte[2];

            serialPort_reader.Read(lenth, 0, 2);
            int packetLenth = lenth[1] * 0x100 + lenth[0];

            byte[] data = new byte[packetLenth];
            int cnt = serialPort_reader.Read(data, 0, packetLenth);

            if (cnt != packetLenth)
            {
                System.Windows.Forms.MessageBox.Show("Length is wrong.", "Serial port");
                releaseSerialPort_reader();
                return null;
            }

            return data;
        }

        /// <summary>
        /// Shows StrTemp through Invoke; it does nothing when already on the UI thread.
        /// </summary>
        void threadResultText()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new CtrlUI(ResultText));
            }
        }

        /// <summary>
        /// Writes the command and, if a reply is wanted, waits 100 ms and reads buffered bytes
        /// until one equals cmd[0] or the buffer runs dry, returning the last byte read. It returns
        /// 0 when nothing is buffered or no reply is wanted. On any exception it shows a message,
        /// closes the port and returns null; callers repeat it until the echo matches or their time
        /// window ends.
        /// </summary>
        byte[] sendCmd(byte[] cmd, bool response)
        {
            byte[] retByte = new byte[1];
            byte[] cmdResponse = new byte[1];
            byte readtemp = 0;

            cmdResponse[0] = cmd[0];

            try
            {
                serialPort_reader.Write(cmd, 0, cmd.Length);

                if (response)
                {
                    Thread.Sleep(100);
                    if (serialPort_reader.BytesToRead != 0)
                    {
                        
                        // Skips over earlier bytes such as stale echoes; if none matches, the
                        // caller gets the last byte read.
                        while (readtemp != cmdResponse[0] && serialPort_reader.BytesToRead != 0)
                        {
                            readtemp = (byte)serialPort_reader.ReadByte();
                        }
                        retByte[0] = readtemp;
                    }
                    else
                    {
                        retByte[0] = 0;
                        return retByte;
                    }
                }
            }
            catch (Exception)
            {
                System.Windows.Forms.MessageBox.Show("Send timeout");
                serialPort_reader.Close();
                releaseSerialPort_reader();
                return null;
            }

            return retByte;
        }

        /// <summary>
        /// Runs every second on the UI thread and refills the port list only when the number of
        /// ports changes; any exception is ignored.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            second = second + 1;
            try
            {
                ports = SerialPort.GetPortNames();
                if (SerialP.Length != ports.Length)
                {
                    comboBox_serialPort.Items.Clear();
                    comboBox_serialPort.Items.AddRange(ports);
                }
                SerialP = ports;
                ports = null;

            }
            catch
            {

            }

        }

        private void menuStrip1_Click(object sender, EventArgs e)
        {

        }

        private void richTextBox_result_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Same as comboBox_Speed_SelectedIndexChanged but with English-only messages and a retry
        /// window of up to ten seconds.
        /// </summary>
        private void SpeedSeletedChange(object sender, EventArgs e)
        {

            int RS = 0;
            byte[] cmd = new byte[1];
            byte[] cmdResponse = new byte[1];
            int time = 0;

            if (bStart)
            {
                short speed = Convert.ToInt16(comboBox_Speed.Text);
                if (speed == 10)
                {
                    cmd[0] = 90;

                }
                else if (speed == 5)
                {
                    cmd[0] = 85;
                }
                else if (speed == 2)
                {
                    cmd[0] = 82;
                }

                richTextBox_result_Text("Speed configuration…", Color.Green, richTextBox_result);

                time = System.DateTime.Now.Second;
                // The window compares only the seconds field, wrapping at 60; e.g. a start at
                // second 55 stops retrying when the clock shows 5.
                while (cmdResponse != null && cmdResponse[0] != cmd[0] &&((System.DateTime.Now.Second + 60 - time) % 60) < 10)
                {

                    cmdResponse = sendCmd(cmd, true);
                }

                if (cmdResponse != null && (cmdResponse[0] == 0x55 || cmdResponse[0] == 0x5A || cmdResponse[0] == 0x52))
                {
                    richTextBox_result_Text("The configuration was successful", Color.Green, richTextBox_result);
                }
                else
                {
                    richTextBox_result_Text("Configuration failed", Color.Green, richTextBox_result);
                }

                // Uses integer division; e.g. a time value of 7200 at speed 2 gives 7200 / 2 / 360
                // = 10, shown as "1/10", and any result below 1 shows "1/0".
                RS = Convert.ToInt16(comboBox_time.Text)/ Convert.ToInt16(comboBox_Speed.Text)/360;
                textBox_resolution.Text = "1/" + Convert.ToString(RS);

            }
            else
            {
                RS = Convert.ToInt16(comboBox_time.Text) / Convert.ToInt16(comboBox_Speed.Text) / 360;
                textBox_resolution.Text = "1/" + Convert.ToString(RS);
            }

     
        }

        /// <summary>
        /// Zeros buffer A, turns off the angle display, redraws the map from the zeroed buffer and
        /// clears the log; the other three buffers keep their data.
        /// </summary>
        private void button_reset_Click(object sender, EventArgs e)
        {
            RichLength = 0;
            //clear data
            for (int count = 0; count < drawDataA.Length; count++)
            {
                drawDataA[count] = 0;
            }

            bAngle_Display = false;

            //clear map
            drawMapClear();

            //clear data window
            this.richTextBox_result.Text = "";
        }

        /// <summary>
        /// Shows the version dialog for the current language.
        /// </summary>
        private void fW版本ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!languageflag)
            {
                MessageBox_Verson mv = new MessageBox_Verson();
                mv.ShowDialog();
            }
            else
            {
                Form3 mv = new Form3();
                mv.ShowDialog();
            }
        }

        /// <summary>
        /// Makes the box circular: its range is -1..360, so stepping past either end jumps to the
        /// other. The assignment raises this event once more, and that second call changes nothing.
        /// </summary>
        private void numericUpDown_angle_ValueChanged(object sender, EventArgs e)
        {
            if (numericUpDown_angle.Value == 360)
            {
                numericUpDown_angle.Value = 0;
            }

            if (numericUpDown_angle.Value == -1)
            {
                numericUpDown_angle.Value = 359;
            }
        }

        /// <summary>
        /// Turns on the angle readout, which stays on until reset.
        /// </summary>
        private void Angle_Display_Click(object sender, EventArgs e)
        {
            bAngle_Display = true;
        }

        /// <summary>
        /// Sends the speed command for 10, 5 or 2 (0x5A, 0x55, 0x52) and retries only until the
        /// clock's seconds field changes, so the window lasts at most one second. Any of the three
        /// codes counts as success, and SpeedCFlag records the outcome for button_start_Click. Any
        /// other speed leaves cmd[0] at 0.
        /// </summary>
        private void SpeedConfigure()
        {
            byte[] cmd = new byte[1];
            byte[] cmdResponse = new byte[1];
            int time = 0;

            short speed = Convert.ToInt16(comboBox_Speed.Text);
            if (speed ==10)
            {
                cmd[0] = 0x5A;

            }
            else if (speed==5)
            {
                cmd[0] = 0x55;
            }
            else if (speed == 2)
            {
                cmd[0] = 0x52;
            }
            if (!languageflag)
            {
                notify("转速配置…", Color.Green, richTextBox_result);
            }
            else
            {
                notify("Speed configuration…", Color.Green, richTextBox_result);
            }
            time = System.DateTime.Now.Second;
           

           // If the clock's second changes between reading time and this test, the window closes
           // before anything is sent.
           while (cmdResponse[0] != cmd[0] &&((System.DateTime.Now.Second+60-time)%60)<1)
            {
               
               cmdResponse = sendCmd(cmd, true);
               
            }

            if (cmdResponse[0] == 0x55 || cmdResponse[0] == 0x5a || cmdResponse[0] == 0x52)
            {
                if (!languageflag)
                {
                    notify("转速配置成功", Color.Green, richTextBox_result);
                }
                else
                {
                    notify("The configuration was successful", Color.Green, richTextBox_result);
                }

                SpeedCFlag = true;
            }
            else
            {
                if (!languageflag)
                {
                    notify("转速配置失败", Color.Red, richTextBox_result);
                }
                else
                {
                    notify("Configuration failed", Color.Red, richTextBox_result);
                }

                SpeedCFlag = false;
            }
            
        }

        private void label8_Click(object sender, EventArgs e)
        {
            
        }

        private void textBox1_TextChanged(object sender, EventArgs e)
        {

        }

        private void label1_Click(object sender, EventArgs e)
        {

        }

        private void label7_Click(object sender, EventArgs e)
        {

        }

        private void textBox_speedactual_TextChanged(object sender, EventArgs e)
        {

        }




        private void 指令ToolStripMenuItem1_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Selects the current number so that typing replaces it.
        /// </summary>
        private void numericUpDown_angle_Enter(object sender, EventArgs e)
        {
            NumericUpDown tmp = sender as NumericUpDown;
            if (tmp != null)
            {
                int len = tmp.Value.ToString().Length;
                tmp.Select(0, len);
            }
        }

       private void PicZS_Click(object sender, EventArgs e)
        {

        }

        private void comboBox_serialPort_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void groupBox1_Enter(object sender, EventArgs e)
        {

        }

        private void groupBox2_Enter(object sender, EventArgs e)
        {

        }

        private void comboBox_time_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Switches to Chinese: picks the button images for the running state, resets RichLength,
        /// sets the UI culture to zh-CN and reapplies resources; it also turns off CheckOnClick on
        /// the English item.
        /// </summary>
        private void 中文ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            RichLength = 0;

            if (this.bStart == true)
            {
                this.button_start.BackgroundImage = Resources.start_cn2;
                this.button_stop.BackgroundImage = Resources.stop1_cn1;
            }
            else
            {
                this.button_start.BackgroundImage = Resources.start_cn1;
                this.button_stop.BackgroundImage = Resources.stop2_cn2;
            }

            this.englishToolStripMenuItem1.CheckOnClick = false;
            languageflag = false;
            System.Threading.Thread.CurrentThread.CurrentUICulture = System.Globalization.CultureInfo.GetCultureInfo("zh-CN");
            this.ApplyResource();
        }

        /// <summary>
        /// English counterpart of 中文ToolStripMenuItem_Click; it turns off CheckOnClick on the
        /// Chinese item instead.
        /// </summary>
        private void 英文ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            RichLength = 0;

            if (this.bStart == true)
            {
                this.button_start.BackgroundImage = Resources.start_en2;
                this.button_stop.BackgroundImage = Resources.stop1_en1;
            }
            else
            {
                this.button_start.BackgroundImage = Resources.start_en1;
                this.button_stop.BackgroundImage = Resources.stop2_en2;
            }
            this.中文ToolStripMenuItem.CheckOnClick = false;
            this.languageflag = true;
            System.Threading.Thread.CurrentThread.CurrentUICulture = System.Globalization.CultureInfo.GetCultureInfo("en");
            this.ApplyResource();
        }

        /// <summary>
        /// Reapplies localized text and layout for the current UI culture to the form's direct
        /// controls, to menu items up to three levels deep (twice), to the children of five group
        /// boxes and finally to the form itself. Every menu item at those levels must be a
        /// ToolStripMenuItem because foreach casts each one, and controls inside groupBox6 are not
        /// covered.
        /// </summary>
        private void ApplyResource()
        {
            ComponentResourceManager crm = new ComponentResourceManager(typeof(Lidar_Console));

            foreach (Control ctrl in this.Controls)
            {
                crm.ApplyResources(ctrl, ctrl.Name);
            }

            foreach (ToolStripMenuItem menuitem in this.menuStrip1.Items)
            {
                crm.ApplyResources(menuitem, menuitem.Name);
                foreach (ToolStripMenuItem itemsub in menuitem.DropDownItems)
                {
                    crm.ApplyResources(itemsub, itemsub.Name);

                    foreach (ToolStripMenuItem itemsub2 in itemsub.DropDownItems)
                    {
                        crm.ApplyResources(itemsub2, itemsub2.Name);
                    }
                }
            }

            foreach (ToolStripMenuItem items1 in menuStrip1.Items)
            {
                crm.ApplyResources(items1, items1.Name);
                foreach (ToolStripMenuItem items2 in items1.DropDownItems)
                {
                    crm.ApplyResources(items2, items2.Name);

                    foreach (ToolStripMenuItem items3 in items2.DropDownItems)
                    {
                        crm.ApplyResources(items3, items3.Name);
                    }
                }
            }


            foreach (Control ctrl in this.groupBox1.Controls)
            {
                crm.ApplyResources(ctrl, ctrl.Name);
            }

            foreach (Control ctrl in this.groupBox2.Controls)
            {
                crm.ApplyResources(ctrl, ctrl.Name);
            }

            foreach (Control ctrl in this.groupBox13.Controls)
            {
                crm.ApplyResources(ctrl, ctrl.Name);
            }

            foreach (Control ctrl in this.Start_groupBox4.Controls)
            {
                crm.ApplyResources(ctrl, ctrl.Name);
            }

            foreach (Control ctrl in this.Display_groupBox3.Controls)
            {
                crm.ApplyResources(ctrl, ctrl.Name);
            }

            crm.ApplyResources(this, "$this");
        }

        /// <summary>
        /// Opens the port at 384000 baud when it is closed, configures the speed, then sends the
        /// start command 0xB2 until any non-zero reply arrives or the seconds field changes. Only
        /// an exact 0xB2 echo sets bStart and run and starts the reader, conversion and render
        /// threads; any other result closes the port. If the port is already open, nothing happens.
        /// </summary>
        private void button_start_Click(object sender, EventArgs e)
        {
            byte[] cmd = new byte[1];
            byte[] response = new byte[1];
            int time = 0;
            Thread readThread;
            Thread drawMapDealThread;
            Thread drawMapThread;

            cmd[0] = 0xB2; //CMD_START_LDS;
            response[0] = 0;

            try
            {
                // Open the serial port

                    if (!this.serialPort_reader.IsOpen)
                    {
                    this.serialPort_reader.PortName = comboBox_serialPort.Text;
                    this.serialPort_reader.BaudRate = 384000;
                    this.serialPort_reader.Open();
                    if (!languageflag)
                    {
                        notify("串口打开，端口为" + comboBox_serialPort.Text, Color.Green, richTextBox_result);
                        this.UART_Lable.Text = "串口打开";
                    }
                    else
                    {
                        notify("Serial Port Open，Port " + comboBox_serialPort.Text, Color.Green, richTextBox_result);
                        this.UART_Lable.Text = "Port Open";
                    }
                        this.PicZS.Image = Resources.red;
                        // Runs on the UI thread and blocks it for up to a second.
                        SpeedConfigure();
                        if (SpeedCFlag)
                        {

                            // Start LDS
                            time = System.DateTime.Now.Second;
                            // Any non-zero reply ends the retries, because sendCmd returns the
                            // last byte read even when it does not match.
                            while (response[0] == 0 && ((System.DateTime.Now.Second + 60 - time) % 60) < 1)
                            {
                                response = sendCmd(cmd, true);
                            }
                            if (response[0] == 0xB2)
                            {
                                bStart = true;
                                response[0] = 0;
                                if (!languageflag)
                                {
                                    notify("开始正常，接收数据", Color.Green, richTextBox_result);
                                    button_start.BackgroundImage = Resources.start_cn2;
                                    button_stop.BackgroundImage = Resources.stop1_cn1;
                                }
                                else
                                {
                                    notify("Start normal, Receive data", Color.Green, richTextBox_result);
                                    button_start.BackgroundImage = Resources.start_en2;
                                    button_stop.BackgroundImage = Resources.stop1_en1;
                                }

                                // run must be true before the threads start, since each loop exits
                                // at once while it is false.
                                run = true;
                                // New threads are foreground by default, so these keep the process
                                // alive until run is cleared.
                                readThread = new Thread(ReadData);
                                readThread.Start();
                                drawMapDealThread = new Thread(drawMapDeal);
                                drawMapDealThread.Start();
                                drawMapThread = new Thread(drawMap);
                                drawMapThread.Start();
                            }
                            else // error
                            {
                                response[0] = 0;
                                bStart = false;
                                if (!languageflag)
                                {
                                    notify("开始异常", Color.Red, richTextBox_result);
                                }
                                else
                                {
                                    notify("Start abnormally", Color.Red, richTextBox_result);
                                }

                                run = false;
                                serialPort_reader.Close();
                                releaseSerialPort_reader();
                                if (!languageflag)
                                {
                                    notify("串口关闭", Color.Red, richTextBox_result);
                                    this.UART_Lable.Text = "串口关闭";
                                }
                                else
                                {
                                    notify("Serial Port Off", Color.Red, richTextBox_result);
                                    this.UART_Lable.Text = "Port Off";
                                }
                                this.PicZS.Image = Resources.black;
                            }
                        }
                        else
                        {
                            response[0] = 0;
                            bStart = false;
                            if (!languageflag)
                            {
                                notify("开始异常", Color.Red, richTextBox_result);
                            }
                            else
                            {
                                notify("Start abnormally", Color.Red, richTextBox_result);
                            }

                            run = false;
                            serialPort_reader.Close();
                            releaseSerialPort_reader();
                            if (!languageflag)
                            {
                                notify("串口关闭", Color.Red, richTextBox_result);
                                this.UART_Lable.Text = "串口关闭";
                            }
                            else
                            {
                                notify("Serial Port Off", Color.Red, richTextBox_result);
                                this.UART_Lable.Text = "Port Off";
                            }
                            this.PicZS.Image = Resources.black;
                        }
                        
                    }
            }
            catch
            {
                // Reached when opening or talking to the port throws; it closes the port if it is
                // open and reports the port name.
                if (this.serialPort_reader.IsOpen)
                {
                    this.serialPort_reader.Close();
                }

                if (!languageflag)
                {
                    notify(comboBox_serialPort.Text+"打开错误！",Color.Red,richTextBox_result);
                }
                else
                {
                    notify(comboBox_serialPort.Text + " Open Error！", Color.Red, richTextBox_result);
                }
                
                run = false;
            }

        }

        /// <summary>
        /// Sends the stop command 0xB3 until a reply arrives or the seconds field changes, then
        /// clears run so the worker loops end and closes the port; the reply's value is not
        /// checked.
        /// </summary>
        private void button_stop_Click(object sender, EventArgs e)
        {
            byte[] cmd = new byte[1];
            byte[] response = new byte[1];
            int time = 0;

            cmd[0] = 0xB3;//CMD_STOP_LDS
            response[0] = 0;

            if (bStart == false)
            {
                if (!languageflag)
                {
                    notify("处于停止状态", Color.Red, richTextBox_result);
                }
                else
                {
                    notify("In stopping state", Color.Red, richTextBox_result);
                }
                return;
            }
            

            // Stop LDS
            time = System.DateTime.Now.Second;
            // The null test covers sendCmd's failure path, which has already closed the port.
            while (response != null && response[0] == 0 && ((System.DateTime.Now.Second + 60 - time) % 60) < 1)
            {

                response = sendCmd(cmd, true);
            }


            // Stop the test thread
            run = false;
            if (response != null) response[0] = 0;

            // Going back to 0 matches the DrawAflag of the drawMapDeal thread started by the next
            // Start, so both sides restart at buffer A.
            drawsaveflag = 0;
            drawsaveflagA = false;
            drawsaveflagB = false;
            drawsaveflagC = false;
            drawsaveflagD = false;
            drawdealflag = false;

            serialPort_reader.Close();
            releaseSerialPort_reader();
            if (!languageflag)
            {
                notify("串口关闭", Color.Green, richTextBox_result);
                this.UART_Lable.Text = "串口关闭";
            }
            else
            {
                notify("Port Off", Color.Green, richTextBox_result);
                this.UART_Lable.Text = "Port Off";
            }
            this.PicZS.Image = Resources.black;
            bStart = false;
            if (!languageflag)
            {
                button_stop.BackgroundImage = Resources.stop2_cn2;
                button_start.BackgroundImage = Resources.start_cn1;
                notify("停止", Color.Green, richTextBox_result);
            }
            else
            {
                button_stop.BackgroundImage = Resources.stop2_en2;
                button_start.BackgroundImage = Resources.start_en1;
                notify("stop", Color.Green, richTextBox_result);
            }
        }

        /// <summary>
        /// Same as Angle_Display_Click.
        /// </summary>
        private void button_Dispaly_Current_Click(object sender, EventArgs e)
        {
            bAngle_Display = true; 
        }

        /// <summary>
        /// Applies the same wrap to the angle box as numericUpDown_angle_ValueChanged; drawMapDeal
        /// reads the new scale itself on its next frame.
        /// </summary>
        private void comboBox_mapScale_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (numericUpDown_angle.Value == 360)
            {
                numericUpDown_angle.Value = 0;
            }

            if (numericUpDown_angle.Value == -1)
            {
                numericUpDown_angle.Value = 359;
            }
        }

        /// <summary>
        /// When the sensor runs, sends 90, 85 or 82 (the same bytes SpeedConfigure uses) for speed
        /// 10, 5 or 2 until echoed or the seconds field changes. In every case it then recomputes
        /// the resolution text with integer division. BraneRo_Load also raises it when it selects
        /// the default speed.
        /// </summary>
        private void comboBox_Speed_SelectedIndexChanged(object sender, EventArgs e)
        {

            int RS = 0;
            byte[] cmd = new byte[1];
            byte[] cmdResponse = new byte[1];
            int time = 0;

            if (bStart)
            {
                // Any other speed leaves cmd[0] at 0, which cmdResponse already equals, so nothing
                // is sent and the attempt is reported as failed.
                short speed = Convert.ToInt16(comboBox_Speed.Text);
                if (speed == 10)
                {
                    cmd[0] = 90;

                }
                else if (speed == 5)
                {
                    cmd[0] = 85;
                }
                else if (speed == 2)
                {
                    cmd[0] = 82;
                }

                if(!languageflag)
                    notify("转速配置中…", Color.Green, richTextBox_result);
                else
                    notify("Speed configuration…", Color.Green, richTextBox_result);

                time = System.DateTime.Now.Second;
                while (cmdResponse != null && cmdResponse[0] != cmd[0] && ((System.DateTime.Now.Second + 60 - time) % 60) < 1)
                {

                    cmdResponse = sendCmd(cmd, true);
                }

                if (cmdResponse != null && (cmdResponse[0] == 0x55 || cmdResponse[0] == 0x5A || cmdResponse[0] == 0x52))
                {
                    if (!languageflag)
                    {
                        notify("配置成功", Color.Green, richTextBox_result);
                    }
                    else
                    {
                        notify("The configuration was successful", Color.Green, richTextBox_result);
                    }
                }
                else
                {
                    if (!languageflag)
                    {
                        notify("配置失败", Color.Red, richTextBox_result);
                    }
                    else
                    {
                        notify("Configuration failed", Color.Red, richTextBox_result);
                    }
                        
                }

                RS = Convert.ToInt16(comboBox_time.Text) / Convert.ToInt16(comboBox_Speed.Text) / 360;
                textBox_resolution.Text = "1/" + Convert.ToString(RS);

            }
            else
            {
                RS = Convert.ToInt16(comboBox_time.Text) / Convert.ToInt16(comboBox_Speed.Text) / 360;
                textBox_resolution.Text = "1/" + Convert.ToString(RS);
            }
        }

        /// <summary>
        /// Same stop sequence as button_stop_Click, but it returns silently when the sensor is not
        /// running; used on closing and on Exit.
        /// </summary>
        private void ClosedApp()
        {
            byte[] cmd = new byte[1];
            byte[] response = new byte[1];
            int time = 0;

            cmd[0] = 0xB3;//CMD_STOP_LDS
            response[0] = 0;

            if (bStart == false)
            {
                return;
            }
            // Stop LDS
            time = System.DateTime.Now.Second;
            while (response != null && response[0] == 0 && ((System.DateTime.Now.Second + 60 - time) % 60) < 1)
            {

                response = sendCmd(cmd, true);
            }

            // Stop the test thread
            run = false;
            if (response != null) response[0] = 0;

            drawsaveflag = 0;
            drawsaveflagA = false;
            drawsaveflagB = false;
            drawsaveflagC = false;
            drawsaveflagD = false;
            drawdealflag = false;

            serialPort_reader.Close();
            releaseSerialPort_reader();
            if (!languageflag)
            {
                notify("串口关闭", Color.Green, richTextBox_result);
                this.UART_Lable.Text = "串口关闭";
            }
            else
            {
                notify("Port Off", Color.Green, richTextBox_result);
                this.UART_Lable.Text = "Port Off";
            }
            this.PicZS.Image = Resources.black;
            bStart = false;
            if (!languageflag)
            {
                button_stop.BackgroundImage = Resources.stop2_cn2;
                button_start.BackgroundImage = Resources.start_cn1;
                notify("停止", Color.Green, richTextBox_result);
            }
            else
            {
                button_stop.BackgroundImage = Resources.stop2_en2;
                button_start.BackgroundImage = Resources.start_en1;
                notify("Stop", Color.Green, richTextBox_result);
            }
        }

        /// <summary>
        /// Same steps as 中文ToolStripMenuItem_Click_1.
        /// </summary>
        private void 中文ToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            RichLength = 0;
            this.englishToolStripMenuItem1.Checked = false;

            if (this.bStart == true)
            {
                this.button_start.BackgroundImage = Resources.start_cn2;
                this.button_stop.BackgroundImage = Resources.stop1_cn1;
            }
            else
            {
                this.button_start.BackgroundImage = Resources.start_cn1;
                this.button_stop.BackgroundImage = Resources.stop2_cn2;
            }

            this.languageflag = false;
            System.Threading.Thread.CurrentThread.CurrentUICulture = System.Globalization.CultureInfo.GetCultureInfo("zh-CN");
            this.ApplyResource();
        }

        /// <summary>
        /// Same steps as englishToolStripMenuItem1_Click.
        /// </summary>
        private void englishToolStripMenuItem_Click(object sender, EventArgs e)
        {
            RichLength = 0;
            this.中文ToolStripMenuItem.Checked = false;
            if (this.bStart == true)
            {
                this.button_start.BackgroundImage = Resources.start_en2;
                this.button_stop.BackgroundImage = Resources.stop1_en1;
            }
            else
            {
                this.button_start.BackgroundImage = Resources.start_en1;
                this.button_stop.BackgroundImage = Resources.stop2_en2;
            }

            this.languageflag = true;
            System.Threading.Thread.CurrentThread.CurrentUICulture = System.Globalization.CultureInfo.GetCultureInfo("en");
            this.ApplyResource();
        }

        private void 指令ToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Handler of the Chinese menu item. CheckOnClick has already ticked this item, so it
        /// unticks English, picks the button images for the running state, sets the UI culture to
        /// zh-CN and reapplies resources.
        /// </summary>
        private void 中文ToolStripMenuItem_Click_1(object sender, EventArgs e)
        {
            RichLength = 0;
            this.englishToolStripMenuItem1.Checked = false;
            if (this.bStart == true)
            {
                this.button_start.BackgroundImage = Resources.start_cn2;
                this.button_stop.BackgroundImage = Resources.stop1_cn1;
            }
            else
            {
                this.button_start.BackgroundImage = Resources.start_cn1;
                this.button_stop.BackgroundImage = Resources.stop2_cn2;
            }

            this.languageflag = false;
            System.Threading.Thread.CurrentThread.CurrentUICulture = System.Globalization.CultureInfo.GetCultureInfo("zh-CN");
            this.ApplyResource();
        }

        /// <summary>
        /// English counterpart of 中文ToolStripMenuItem_Click_1, handling the English menu item.
        /// </summary>
        private void englishToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            RichLength = 0;
            this.中文ToolStripMenuItem.Checked = false;
            if (this.bStart == true)
            {
                this.button_start.BackgroundImage = Resources.start_en2;
                this.button_stop.BackgroundImage = Resources.stop1_en1;
            }
            else
            {
                this.button_start.BackgroundImage = Resources.start_en1;
                this.button_stop.BackgroundImage = Resources.stop2_en2;
            }

            this.languageflag = true;
            System.Threading.Thread.CurrentThread.CurrentUICulture = System.Globalization.CultureInfo.GetCultureInfo("en");
            this.ApplyResource();
        }

        private void 语言ToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Saves settings and stops the sensor as closing does, then closes the form.
        /// BraneRo_FormClosing then saves and stops again, where ClosedApp returns at once because
        /// bStart is already false.
        /// </summary>
        private void 退出ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ini.WriteString("SERIAL", "PORT", comboBox_serialPort.Text);
            ini.WriteString("FILE", "PATH", textBox_savePath.Text);
            ini.WriteString("FILE", "TAG", textBox_tag.Text);
            ClosedApp();
            run = false;
            Close();
        }

        /// <summary>
        /// Container that disposes the serial port and timer with the form.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Shared by the UI thread and ReadData; its count of buffered bytes paces the reader loop.
        /// </summary>
        private System.IO.Ports.SerialPort serialPort_reader;
        private System.Windows.Forms.GroupBox groupBox6;
        private System.Windows.Forms.PictureBox pictureBox_map;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.RichTextBox richTextBox_result;
        private System.Windows.Forms.ToolStripMenuItem fW版本ToolStripMenuItem;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label UART_Lable;
        private System.Windows.Forms.PictureBox PicZS;
        private System.Windows.Forms.ComboBox comboBox_BaudRate;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox comboBox_serialPort;
        private System.Windows.Forms.GroupBox groupBox13;
        private System.Windows.Forms.ComboBox comboBox_time;
        private System.Windows.Forms.TextBox textBox_resolution;
        private System.Windows.Forms.TextBox textBox_speedactual;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.ComboBox comboBox_Speed;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.GroupBox Display_groupBox3;
        private System.Windows.Forms.NumericUpDown numericUpDown_angle;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.ComboBox comboBox_mapScale;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Button button_Dispaly_Current;
        private System.Windows.Forms.Button button_reset;
        private System.Windows.Forms.Button button_stop;
        private System.Windows.Forms.Button button_start;
        private System.Windows.Forms.GroupBox Start_groupBox4;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Button button_capture_data;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.TextBox textBox_data_num;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox textBox_tag;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox textBox_savePath;
        private System.Windows.Forms.Button button_savePath;
        private System.Windows.Forms.ToolStripMenuItem 关于ToolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem 语言ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 中文ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem englishToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem 退出ToolStripMenuItem;

        /// <summary>
        /// Disposes the components container, which holds serialPort_reader and timer1.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout. It sets the port to 384000 baud with a 54000000-byte read buffer and
        /// a 1000 ms read timeout, starts timer1 at 1000 ms, wires the event handlers and loads
        /// texts and item lists from the form's resources. The angle box range of -1..360 lets
        /// ValueChanged wrap it.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Lidar_Console));
            this.serialPort_reader = new System.IO.Ports.SerialPort(this.components);
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.pictureBox_map = new System.Windows.Forms.PictureBox();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.label18 = new System.Windows.Forms.Label();
            this.richTextBox_result = new System.Windows.Forms.RichTextBox();
            this.关于ToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.语言ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.中文ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.englishToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.fW版本ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.退出ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.UART_Lable = new System.Windows.Forms.Label();
            this.PicZS = new System.Windows.Forms.PictureBox();
            this.comboBox_BaudRate = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.comboBox_serialPort = new System.Windows.Forms.ComboBox();
            this.groupBox13 = new System.Windows.Forms.GroupBox();
            this.comboBox_time = new System.Windows.Forms.ComboBox();
            this.textBox_resolution = new System.Windows.Forms.TextBox();
            this.textBox_speedactual = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.comboBox_Speed = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.Display_groupBox3 = new System.Windows.Forms.GroupBox();
            this.numericUpDown_angle = new System.Windows.Forms.NumericUpDown();
            this.label9 = new System.Windows.Forms.Label();
            this.comboBox_mapScale = new System.Windows.Forms.ComboBox();
            this.label8 = new System.Windows.Forms.Label();
            this.button_Dispaly_Current = new System.Windows.Forms.Button();
            this.button_reset = new System.Windows.Forms.Button();
            this.Start_groupBox4 = new System.Windows.Forms.GroupBox();
            this.button_start = new System.Windows.Forms.Button();
            this.button_stop = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.button_capture_data = new System.Windows.Forms.Button();
            this.label17 = new System.Windows.Forms.Label();
            this.textBox_data_num = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.textBox_tag = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.textBox_savePath = new System.Windows.Forms.TextBox();
            this.button_savePath = new System.Windows.Forms.Button();
            this.groupBox6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_map)).BeginInit();
            this.menuStrip1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PicZS)).BeginInit();
            this.groupBox13.SuspendLayout();
            this.Display_groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_angle)).BeginInit();
            this.Start_groupBox4.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // serialPort_reader
            // 
            this.serialPort_reader.BaudRate = 384000;
            this.serialPort_reader.ReadBufferSize = 54000000;
            this.serialPort_reader.ReadTimeout = 1000;
            // 
            // groupBox6
            // 
            this.groupBox6.BackColor = System.Drawing.SystemColors.Control;
            this.groupBox6.Controls.Add(this.pictureBox_map);
            resources.ApplyResources(this.groupBox6, "groupBox6");
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.TabStop = false;
            // 
            // pictureBox_map
            // 
            this.pictureBox_map.BackColor = System.Drawing.Color.Black;
            this.pictureBox_map.BackgroundImage = global::LDS_Console.Properties.Resources.map;
            this.pictureBox_map.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.pictureBox_map, "pictureBox_map");
            this.pictureBox_map.InitialImage = global::LDS_Console.Properties.Resources.map;
            this.pictureBox_map.Name = "pictureBox_map";
            this.pictureBox_map.TabStop = false;
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Interval = 1000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // label18
            // 
            resources.ApplyResources(this.label18, "label18");
            this.label18.Name = "label18";
            // 
            // richTextBox_result
            // 
            this.richTextBox_result.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.richTextBox_result, "richTextBox_result");
            this.richTextBox_result.Name = "richTextBox_result";
            // 
            // 关于ToolStripMenuItem2
            // 
            this.关于ToolStripMenuItem2.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.语言ToolStripMenuItem,
            this.fW版本ToolStripMenuItem,
            this.退出ToolStripMenuItem});
            this.关于ToolStripMenuItem2.Name = "关于ToolStripMenuItem2";
            resources.ApplyResources(this.关于ToolStripMenuItem2, "关于ToolStripMenuItem2");
            this.关于ToolStripMenuItem2.Click += new System.EventHandler(this.指令ToolStripMenuItem_Click);
            // 
            // 语言ToolStripMenuItem
            // 
            this.语言ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.中文ToolStripMenuItem,
            this.englishToolStripMenuItem1});
            this.语言ToolStripMenuItem.Name = "语言ToolStripMenuItem";
            resources.ApplyResources(this.语言ToolStripMenuItem, "语言ToolStripMenuItem");
            this.语言ToolStripMenuItem.Click += new System.EventHandler(this.语言ToolStripMenuItem_Click);
            // 
            // 中文ToolStripMenuItem
            // 
            this.中文ToolStripMenuItem.CheckOnClick = true;
            this.中文ToolStripMenuItem.Name = "中文ToolStripMenuItem";
            resources.ApplyResources(this.中文ToolStripMenuItem, "中文ToolStripMenuItem");
            this.中文ToolStripMenuItem.Click += new System.EventHandler(this.中文ToolStripMenuItem_Click_1);
            // 
            // englishToolStripMenuItem1
            // 
            this.englishToolStripMenuItem1.CheckOnClick = true;
            this.englishToolStripMenuItem1.Name = "englishToolStripMenuItem1";
            resources.ApplyResources(this.englishToolStripMenuItem1, "englishToolStripMenuItem1");
            this.englishToolStripMenuItem1.Click += new System.EventHandler(this.englishToolStripMenuItem1_Click);
            // 
            // fW版本ToolStripMenuItem
            // 
            this.fW版本ToolStripMenuItem.Name = "fW版本ToolStripMenuItem";
            resources.ApplyResources(this.fW版本ToolStripMenuItem, "fW版本ToolStripMenuItem");
            this.fW版本ToolStripMenuItem.Click += new System.EventHandler(this.fW版本ToolStripMenuItem_Click);
            // 
            // 退出ToolStripMenuItem
            // 
            this.退出ToolStripMenuItem.Name = "退出ToolStripMenuItem";
            resources.ApplyResources(this.退出ToolStripMenuItem, "退出ToolStripMenuItem");
            this.退出ToolStripMenuItem.Click += new System.EventHandler(this.退出ToolStripMenuItem_Click);
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.关于ToolStripMenuItem2});
            resources.ApplyResources(this.menuStrip1, "menuStrip1");
            this.menuStrip1.Name = "menuStrip1";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.UART_Lable);
            this.groupBox1.Controls.Add(this.PicZS);
            this.groupBox1.Controls.Add(this.comboBox_BaudRate);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.comboBox_serialPort);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // UART_Lable
            // 
            resources.ApplyResources(this.UART_Lable, "UART_Lable");
            this.UART_Lable.Name = "UART_Lable";
            // 
            // PicZS
            // 
            resources.ApplyResources(this.PicZS, "PicZS");
            this.PicZS.Name = "PicZS";
            this.PicZS.TabStop = false;
            // 
            // comboBox_BaudRate
            // 
            this.comboBox_BaudRate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_BaudRate.FormattingEnabled = true;
            this.comboBox_BaudRate.Items.AddRange(new object[] {
            resources.GetString("comboBox_BaudRate.Items")});
            resources.ApplyResources(this.comboBox_BaudRate, "comboBox_BaudRate");
            this.comboBox_BaudRate.Name = "comboBox_BaudRate";
            this.comboBox_BaudRate.Tag = "";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // comboBox_serialPort
            // 
            this.comboBox_serialPort.FormattingEnabled = true;
            resources.ApplyResources(this.comboBox_serialPort, "comboBox_serialPort");
            this.comboBox_serialPort.Name = "comboBox_serialPort";
            this.comboBox_serialPort.Tag = "";
            // 
            // groupBox13
            // 
            this.groupBox13.Controls.Add(this.comboBox_time);
            this.groupBox13.Controls.Add(this.textBox_resolution);
            this.groupBox13.Controls.Add(this.textBox_speedactual);
            this.groupBox13.Controls.Add(this.label10);
            this.groupBox13.Controls.Add(this.label7);
            this.groupBox13.Controls.Add(this.comboBox_Speed);
            this.groupBox13.Controls.Add(this.label4);
            this.groupBox13.Controls.Add(this.label5);
            resources.ApplyResources(this.groupBox13, "groupBox13");
            this.groupBox13.Name = "groupBox13";
            this.groupBox13.TabStop = false;
            // 
            // comboBox_time
            // 
            this.comboBox_time.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_time.FormattingEnabled = true;
            this.comboBox_time.Items.AddRange(new object[] {
            resources.GetString("comboBox_time.Items")});
            resources.ApplyResources(this.comboBox_time, "comboBox_time");
            this.comboBox_time.Name = "comboBox_time";
            // 
            // textBox_resolution
            // 
            resources.ApplyResources(this.textBox_resolution, "textBox_resolution");
            this.textBox_resolution.Name = "textBox_resolution";
            this.textBox_resolution.ReadOnly = true;
            // 
            // textBox_speedactual
            // 
            resources.ApplyResources(this.textBox_speedactual, "textBox_speedactual");
            this.textBox_speedactual.Name = "textBox_speedactual";
            this.textBox_speedactual.ReadOnly = true;
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // comboBox_Speed
            // 
            this.comboBox_Speed.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_Speed.FormattingEnabled = true;
            this.comboBox_Speed.Items.AddRange(new object[] {
            resources.GetString("comboBox_Speed.Items"),
            resources.GetString("comboBox_Speed.Items1"),
            resources.GetString("comboBox_Speed.Items2")});
            resources.ApplyResources(this.comboBox_Speed, "comboBox_Speed");
            this.comboBox_Speed.Name = "comboBox_Speed";
            this.comboBox_Speed.SelectedIndexChanged += new System.EventHandler(this.comboBox_Speed_SelectedIndexChanged);
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // Display_groupBox3
            // 
            this.Display_groupBox3.Controls.Add(this.numericUpDown_angle);
            this.Display_groupBox3.Controls.Add(this.label9);
            this.Display_groupBox3.Controls.Add(this.comboBox_mapScale);
            this.Display_groupBox3.Controls.Add(this.label8);
            this.Display_groupBox3.Controls.Add(this.button_Dispaly_Current);
            this.Display_groupBox3.Controls.Add(this.button_reset);
            resources.ApplyResources(this.Display_groupBox3, "Display_groupBox3");
            this.Display_groupBox3.Name = "Display_groupBox3";
            this.Display_groupBox3.TabStop = false;
            // 
            // numericUpDown_angle
            // 
            resources.ApplyResources(this.numericUpDown_angle, "numericUpDown_angle");
            this.numericUpDown_angle.Maximum = new decimal(new int[] {
            360,
            0,
            0,
            0});
            this.numericUpDown_angle.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            -2147483648});
            this.numericUpDown_angle.Name = "numericUpDown_angle";
            this.numericUpDown_angle.ValueChanged += new System.EventHandler(this.numericUpDown_angle_ValueChanged);
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // comboBox_mapScale
            // 
            this.comboBox_mapScale.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_mapScale.FormattingEnabled = true;
            this.comboBox_mapScale.Items.AddRange(new object[] {
            resources.GetString("comboBox_mapScale.Items"),
            resources.GetString("comboBox_mapScale.Items1"),
            resources.GetString("comboBox_mapScale.Items2"),
            resources.GetString("comboBox_mapScale.Items3"),
            resources.GetString("comboBox_mapScale.Items4")});
            resources.ApplyResources(this.comboBox_mapScale, "comboBox_mapScale");
            this.comboBox_mapScale.Name = "comboBox_mapScale";
            this.comboBox_mapScale.SelectedIndexChanged += new System.EventHandler(this.comboBox_mapScale_SelectedIndexChanged);
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // button_Dispaly_Current
            // 
            resources.ApplyResources(this.button_Dispaly_Current, "button_Dispaly_Current");
            this.button_Dispaly_Current.Name = "button_Dispaly_Current";
            this.button_Dispaly_Current.UseVisualStyleBackColor = true;
            this.button_Dispaly_Current.Click += new System.EventHandler(this.button_Dispaly_Current_Click);
            // 
            // button_reset
            // 
            resources.ApplyResources(this.button_reset, "button_reset");
            this.button_reset.Name = "button_reset";
            this.button_reset.UseVisualStyleBackColor = true;
            this.button_reset.Click += new System.EventHandler(this.button_reset_Click);
            // 
            // Start_groupBox4
            // 
            this.Start_groupBox4.Controls.Add(this.button_start);
            this.Start_groupBox4.Controls.Add(this.button_stop);
            resources.ApplyResources(this.Start_groupBox4, "Start_groupBox4");
            this.Start_groupBox4.Name = "Start_groupBox4";
            this.Start_groupBox4.TabStop = false;
            // 
            // button_start
            // 
            this.button_start.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.button_start.BackgroundImage = global::LDS_Console.Properties.Resources.start_cn1;
            resources.ApplyResources(this.button_start, "button_start");
            this.button_start.FlatAppearance.BorderSize = 0;
            this.button_start.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.button_start.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.button_start.Name = "button_start";
            this.button_start.UseVisualStyleBackColor = false;
            this.button_start.Click += new System.EventHandler(this.button_start_Click);
            // 
            // button_stop
            // 
            this.button_stop.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.button_stop.BackgroundImage = global::LDS_Console.Properties.Resources.stop2_cn2;
            resources.ApplyResources(this.button_stop, "button_stop");
            this.button_stop.FlatAppearance.BorderSize = 0;
            this.button_stop.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.button_stop.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.button_stop.Name = "button_stop";
            this.button_stop.UseVisualStyleBackColor = false;
            this.button_stop.Click += new System.EventHandler(this.button_stop_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.button_capture_data);
            this.groupBox2.Controls.Add(this.label17);
            this.groupBox2.Controls.Add(this.textBox_data_num);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Controls.Add(this.textBox_tag);
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Controls.Add(this.textBox_savePath);
            this.groupBox2.Controls.Add(this.button_savePath);
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // button_capture_data
            // 
            resources.ApplyResources(this.button_capture_data, "button_capture_data");
            this.button_capture_data.Name = "button_capture_data";
            this.button_capture_data.UseVisualStyleBackColor = true;
            this.button_capture_data.Click += new System.EventHandler(this.button_capture_data_Click);
            // 
            // label17
            // 
            resources.ApplyResources(this.label17, "label17");
            this.label17.Name = "label17";
            // 
            // textBox_data_num
            // 
            resources.ApplyResources(this.textBox_data_num, "textBox_data_num");
            this.textBox_data_num.Name = "textBox_data_num";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // textBox_tag
            // 
            resources.ApplyResources(this.textBox_tag, "textBox_tag");
            this.textBox_tag.Name = "textBox_tag";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // textBox_savePath
            // 
            resources.ApplyResources(this.textBox_savePath, "textBox_savePath");
            this.textBox_savePath.Name = "textBox_savePath";
            this.textBox_savePath.ReadOnly = true;
            // 
            // button_savePath
            // 
            resources.ApplyResources(this.button_savePath, "button_savePath");
            this.button_savePath.Name = "button_savePath";
            this.button_savePath.UseVisualStyleBackColor = true;
            this.button_savePath.Click += new System.EventHandler(this.button_savePath_Click);
            // 
            // Lidar_Console
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.Display_groupBox3);
            this.Controls.Add(this.Start_groupBox4);
            this.Controls.Add(this.groupBox13);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.groupBox6);
            this.Controls.Add(this.label18);
            this.Controls.Add(this.richTextBox_result);
            this.Controls.Add(this.menuStrip1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "Lidar_Console";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.BraneRo_FormClosing);
            this.Load += new System.EventHandler(this.BraneRo_Load);
            this.groupBox6.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_map)).EndInit();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PicZS)).EndInit();
            this.groupBox13.ResumeLayout(false);
            this.groupBox13.PerformLayout();
            this.Display_groupBox3.ResumeLayout(false);
            this.Display_groupBox3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_angle)).EndInit();
            this.Start_groupBox4.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
