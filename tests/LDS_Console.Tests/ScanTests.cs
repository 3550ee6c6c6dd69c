/*
 * Drives a live Lidar_Console window against the lds_device process through a link path, checking
 * start, stop, the map, angle readouts, captures and a sensor that disappears mid-scan. SensorLink
 * is a class fixture, so one device process serves every test here. Each test gets a fresh en-US
 * window opened after config.ini is deleted. Every wait pumps the message loop, so work handed to
 * the UI thread can run.
 */
using BraneRo;
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Xunit;
using static LDS_Console.Tests.WindowTests;

namespace LDS_Console.Tests
{
    //The sensor's stand-in (stubs/bin/lds_device) on a link of the tests' own, in the default 400 x 300 room
    public class SensorLink : IDisposable
    {
        public readonly string Link = "/tmp/ttyLDSTest" + Guid.NewGuid().ToString("N");
        readonly Process device;

        public SensorLink()
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            // Climbs parent folders from the test output folder until the device executable is
            // found.
            while (!File.Exists(Path.Combine(dir, "stubs/bin/lds_device")))
            {
                dir = Path.GetDirectoryName(dir.TrimEnd('/'));
            }
            device = Process.Start(new ProcessStartInfo(Path.Combine(dir, "stubs/bin/lds_device"), Link) { UseShellExecute = false, RedirectStandardOutput = true });
            // Blocks until the device prints its first line, which is taken as the sign that the
            // link is ready to open.
            device.StandardOutput.ReadLine();
        }

        public void Dispose()
        {
            // Waits for the process to end before deleting its link; File.Delete does nothing if
            // the path is already gone.
            device.Kill();
            device.WaitForExit();
            File.Delete(Link);
        }
    }

    public class ScanTests : IClassFixture<SensorLink>, IDisposable
    {
        readonly Lidar_Console window;

        public ScanTests(SensorLink sensor)
        {
            // Keeps any saved port or folder from an earlier run out of the new window.
            File.Delete(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "config.ini"));
            window = Open("en-US");
            Field<ComboBox>(window, "comboBox_serialPort").Text = sensor.Link;
        }

        public void Dispose()
        {
            window.Close();
            //the window's threads end after what they hand to the UI thread, which logs on the static RichLength
            DateTime threadsEnded = DateTime.Now.AddSeconds(1);
            // WaitFor acts here as a one-second delay that keeps pumping messages. Its condition
            // turns true only after the deadline, and its own limit is ten seconds.
            WaitFor(() => DateTime.Now > threadsEnded);
        }

        string Log()
        {
            return Text(window, "richTextBox_result");
        }

        void StartScanning()
        {
            Click(window, "button_start");
            // A non-empty actual speed is the sign that data is arriving. WaitFor gives up after
            // ten seconds.
            Assert.True(WaitFor(() => Text(window, "textBox_speedactual") != ""));
        }

        [Fact]
        public void StartReceivesDataAndShowsTheActualSpeed()
        {
            StartScanning();

            Assert.Contains("The configuration was successful", Log());
            Assert.Contains("Start normal, Receive data", Log());
            Assert.Equal("Port Open", Text(window, "UART_Lable"));
            // double.Parse reads the text under the en-US culture that Open set on this thread.
            Assert.InRange(double.Parse(Text(window, "textBox_speedactual")), 1.9, 2.1);
        }

        static bool Disposed(Image image)
        {
            try
            {
                // A disposed System.Drawing image throws ArgumentException on property access. A
                // live image never has a negative width, so only the catch returns true.
                return image.Width < 0;
            }
            catch (ArgumentException)
            {
                return true;
            }
        }

        static bool RedNear(Bitmap map, int x, int y)
        {
            // Searches the 7 by 7 square around the point for exact red, so a wall drawn a few
            // pixels off still passes. The point must lie at least 3 pixels inside the bitmap, or
            // GetPixel throws.
            for (int dx = -3; dx <= 3; dx++)
            {
                for (int dy = -3; dy <= 3; dy++)
                {
                    if (map.GetPixel(x + dx, y + dy).ToArgb() == Color.Red.ToArgb())
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        [Fact]
        public void MapDrawsTheRoomsWalls()
        {
            StartScanning();
            PictureBox pictureBox = Field<PictureBox>(window, "pictureBox_map");
            //the first revolution read is partial: its missing points fall at the centre
            Assert.True(WaitFor(() => pictureBox.Image != null));
            Image first = pictureBox.Image;
            Assert.True(WaitFor(() => pictureBox.Image != first));
            //the replaced frame is released
            Assert.True(WaitFor(() => Disposed(first)));

            //400 cm at 0 degrees is drawn up, 300 cm at 90 degrees right, 250 pixels for 500 cm
            Bitmap map = (Bitmap)pictureBox.Image;
            // With the centre at (250,250) and 0.5 pixels per cm, 400 cm up gives (250,50) and 300
            // cm right gives (400,250). The other two checks test the same distances down and
            // left.
            Assert.True(RedNear(map, 250, 50));
            Assert.True(RedNear(map, 250, 450));
            Assert.True(RedNear(map, 400, 250));
            Assert.True(RedNear(map, 100, 250));
            // (400,50) is the point 200 pixels up and 150 right, where the two walls meet.
            Assert.True(RedNear(map, 400, 50));
            // The second frame has no missing points at the centre. (250,100), 300 cm up, is open
            // floor inside the 400 cm wall.
            Assert.False(RedNear(map, 250, 250));
            Assert.False(RedNear(map, 250, 100));
        }

        [Fact]
        public void AngleReadoutLogsDistanceAndEnergy()
        {
            StartScanning();
            // Before the angle is changed, the logged distance is 400 cm, the same wall the map
            // draws at 0 degrees.
            Click(window, "button_Dispaly_Current");
            Assert.True(WaitFor(() => Log().Contains("Distance:400cm Energy:3")));

            // Setting Value while the readout is on is expected to switch the logged point to 90
            // degrees without another click.
            Field<NumericUpDown>(window, "numericUpDown_angle").Value = 90;
            Assert.True(WaitFor(() => Log().Contains("Distance:300cm Energy:4")));
        }

        [Fact]
        public void StopStopsTheSensorThenSaysItIsStopped()
        {
            StartScanning();
            //a log past 5000 characters is emptied before the next line
            Field<RichTextBox>(window, "richTextBox_result").AppendText(new string('.', 5001));

            Click(window, "button_stop");
            Assert.Contains("Port Off", Log());
            Assert.Contains("stop", Log());
            Assert.False(Field<System.IO.Ports.SerialPort>(window, "serialPort_reader").IsOpen);

            Click(window, "button_stop");
            Assert.Contains("In stopping state", Log());
        }

        //Scans from a sensor of its own, then unplugs it: the port's reads and writes fail from then on
        void StartScanningThenUnplug()
        {
            // Uses a separate device, so disposing it leaves the fixture's link working for the
            // other tests.
            SensorLink unplugged = new SensorLink();
            Field<ComboBox>(window, "comboBox_serialPort").Text = unplugged.Link;
            StartScanning();
            unplugged.Dispose();
        }

        [Fact]
        public void UnpluggedSensorStopsScanningOnTheWindowsThread()
        {
            bool crossThread = false;
            // InvokeRequired is true only when the handler runs off the window's thread, and |=
            // keeps any single true.
            Field<RichTextBox>(window, "richTextBox_result").TextChanged += delegate { crossThread |= window.InvokeRequired; };
            Field<Button>(window, "button_start").BackgroundImageChanged += delegate { crossThread |= window.InvokeRequired; };
            StartScanningThenUnplug();

            Assert.True(WaitFor(() => Log().Contains("UART Off")));
            Assert.Contains("Stop", Log());
            Assert.Contains("Data exception!", Log());
            Assert.False(crossThread);
        }

        //Sends to the unplugged sensor before the reader stops scanning: each failed send's box is answered
        void SendAfterUnplug(Action send)
        {
            StartScanningThenUnplug();
            // Closes one modal box per idle pass. Idle fires inside a box's ShowDialog loop, so a
            // box shown during send is answered and send can return.
            EventHandler answerBoxes = delegate
            {
                foreach (Form box in Application.OpenForms)
                {
                    if (box.Modal)
                    {
                        box.Close();
                        return;
                    }
                }
            };
            Application.Idle += answerBoxes;
            try
            {
                send();
            }
            finally
            {
                // Runs even if send throws. It waits until bStart is false, then unhooks the
                // handler so no later box is closed by it.
                WaitFor(() => !Field<bool>(window, "bStart"));
                Application.Idle -= answerBoxes;
            }
        }

        [Fact]
        public void StopAfterTheSensorIsUnpluggedStillStops()
        {
            SendAfterUnplug(() => Click(window, "button_stop"));

            Assert.Contains("Port Off", Log());
        }

        [Fact]
        public void SpeedChangeAfterTheSensorIsUnpluggedFails()
        {
            SendAfterUnplug(() => Field<ComboBox>(window, "comboBox_Speed").SelectedIndex = 0);

            Assert.Contains("Configuration failed", Log());
        }

        [Fact]
        public void ClosingAfterTheSensorIsUnpluggedCloses()
        {
            // Close is passed as the action, so it runs while the box-answering handler is in
            // place.
            SendAfterUnplug(window.Close);

            Assert.True(window.IsDisposed);
        }

        [Fact]
        public void MissingPortLogsAnOpenError()
        {
            Field<ComboBox>(window, "comboBox_serialPort").Text = "/tmp/ttyLDSMissing";

            Click(window, "button_start");

            // The expected text ends in a full-width exclamation mark and must match exactly.
            Assert.Contains("/tmp/ttyLDSMissing Open Error！", Log());
            Assert.Equal("Port Off", Text(window, "UART_Lable"));
            Assert.False(Field<bool>(window, "bStart"));
        }

        string[] Capture(string folder, string circles)
        {
            // The folder ends with a separator, and the file is expected in that folder under the
            // tag's name with .txt.
            Field<TextBox>(window, "textBox_savePath").Text = folder + Path.DirectorySeparatorChar;
            Field<TextBox>(window, "textBox_tag").Text = "room";
            Field<TextBox>(window, "textBox_data_num").Text = circles;
            string file = Path.Combine(folder, "room.txt");

            Click(window, "button_capture_data");

            // The log line naming the circle count and the full path marks the file as written.
            Assert.True(WaitFor(() => Log().Contains(circles + "Circle data is stored!(" + file + ")")));
            return File.ReadAllLines(file);
        }

        //The packet lines of each revolution: indexes from 00 00 up, the default room's distances
        static void AssertRevolutions(string[] lines, int revolutions)
        {
            string[] packets = Array.FindAll(lines, line => line.Trim() != "");
            Assert.Equal(revolutions * 1800, packets.Length);
            for (int i = 0; i < packets.Length; i++)
            {
                // Each line starts with its index within the revolution as two hex bytes. For i =
                // 450, 450/256 = 1 and 450%256 = 194, giving 01 C2; i = 1800 restarts at 00 00.
                Assert.StartsWith((i % 1800 / 256).ToString("X2") + " " + (i % 1800 % 256).ToString("X2") + " ", packets[i]);
                Assert.EndsWith(" FA ", packets[i]);
            }
            Assert.Equal("00 00 61 90 61 90 61 90 FA ", packets[0]);
            Assert.StartsWith("01 C2 81 2C", packets[450]);
        }

        [Fact]
        public void CaptureWritesTheCirclesToTheTaggedFile()
        {
            string folder = Path.Combine(Path.GetTempPath(), "lds_capture_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            StartScanning();

            AssertRevolutions(Capture(folder, "2"), 2);
            Directory.Delete(folder, true);
        }

        [Fact]
        public void CaptureOverAnExistingFileReplacesItWhenAnsweredYes()
        {
            string folder = Path.Combine(Path.GetTempPath(), "lds_capture_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "room.txt"), "old capture\n");
            StartScanning();
            // Registered before the click so the prompt is answered Yes when shown; setting
            // DialogResult closes a modal form.
            WhenShown<Form5>(form => form.DialogResult = DialogResult.Yes);

            string[] lines = Capture(folder, "1");

            // Checks that no line equals the old text, so the file was replaced rather than
            // appended to.
            Assert.DoesNotContain("old capture", lines);
            AssertRevolutions(lines, 1);
            Directory.Delete(folder, true);
        }
    }
}
