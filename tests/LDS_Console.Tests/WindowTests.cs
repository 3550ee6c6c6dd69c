/*
 * Helpers that open and drive a Lidar_Console window from the test thread, plus tests of its
 * start-up texts, saved settings, language items, version dialog, speed choice and log reset.
 * Parallel runs are disabled for the assembly because all tests share config.ini and the forms
 * open in the process. Each test starts without config.ini and ends by closing its window and
 * pumping messages until no form remains open.
 */
using BraneRo;
using System;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace LDS_Console.Tests
{
    public class WindowTests : IDisposable
    {
        static readonly string ConfigPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "config.ini");
        Lidar_Console window;

        public WindowTests()
        {
            File.Delete(ConfigPath);
        }

        public void Dispose()
        {
            if (window != null && !window.IsDisposed)
            {
                window.Close();
            }
            // Pumps messages so closing dialogs finish. A form still open after ten seconds does
            // not fail the test.
            WaitFor(() => Application.OpenForms.Count == 0);
        }

        internal static Lidar_Console Open(string culture)
        {
            // Both cultures are set before the window is built, so its texts and number parsing
            // follow the chosen culture.
            Thread.CurrentThread.CurrentCulture = CultureInfo.GetCultureInfo(culture);
            Thread.CurrentThread.CurrentUICulture = CultureInfo.GetCultureInfo(culture);
            Lidar_Console form = new Lidar_Console();
            form.Show();
            // Lets the shown window handle its pending start-up messages before the test touches
            // it.
            Application.DoEvents();
            return form;
        }

        internal static T Field<T>(Form form, string name)
        {
            // Looks up a private instance field by name. A wrong name makes GetField return null
            // and the call throw NullReferenceException; a wrong T throws InvalidCastException.
            return (T)form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        internal static string Text(Form form, string name)
        {
            return Field<Control>(form, name).Text;
        }

        internal static bool WaitFor(Func<bool> condition)
        {
            // Polls every 10 ms for up to ten seconds, pumping messages between checks so work
            // queued for the UI thread runs. Callers assert on the result.
            DateTime end = DateTime.Now.AddSeconds(10);
            while (!condition())
            {
                if (DateTime.Now > end)
                {
                    return false;
                }
                Application.DoEvents();
                Thread.Sleep(10);
            }
            return true;
        }

        //Answers the dialog of type T once the window's code shows it
        internal static void WhenShown<T>(Action<Form> answer)
        {
            // Declared first so the handler can unhook itself by name.
            EventHandler check = null;
            check = delegate
            {
                foreach (Form form in Application.OpenForms)
                {
                    if (form is T)
                    {
                        // Unhooked before answering, so the answer runs once even if it pumps
                        // messages.
                        Application.Idle -= check;
                        answer(form);
                        return;
                    }
                }
            };
            // Idle also fires inside a modal dialog's loop, which is where the check finds the
            // form while the caller is blocked in ShowDialog.
            Application.Idle += check;
        }

        internal static void Click(Form form, string name)
        {
            object item = Field<object>(form, name);
            // Invoked by reflection because Button and ToolStripMenuItem each have PerformClick
            // without a shared base that declares it.
            item.GetType().GetMethod("PerformClick").Invoke(item, null);
            Application.DoEvents();
        }

        [Fact]
        public void OpensInEnglishAndRestoresSettings()
        {
            // The window is expected to restore each of these three values.
            File.WriteAllLines(ConfigPath, new[] { "[SERIAL]", "PORT=/tmp/ttyTest", "[FILE]", "PATH=/tmp/capture/", "TAG=room" });
            window = Open("en-US");

            Assert.Equal("LDS Console", window.Text);
            Assert.Equal("Start", Text(window, "button_start"));
            Assert.Equal("Exit", Field<ToolStripMenuItem>(window, "退出ToolStripMenuItem").Text);
            Assert.Equal("/tmp/ttyTest", Text(window, "comboBox_serialPort"));
            Assert.Equal("/tmp/capture/", Text(window, "textBox_savePath"));
            Assert.Equal("room", Text(window, "textBox_tag"));
            Assert.Equal("1/15", Text(window, "textBox_resolution"));
        }

        [Fact]
        public void ExitSavesSettingsThatTheNextWindowRestores()
        {
            window = Open("en-US");
            Field<ComboBox>(window, "comboBox_serialPort").Text = "/tmp/ttySaved";
            Field<TextBox>(window, "textBox_savePath").Text = "/tmp/saved/";
            Field<TextBox>(window, "textBox_tag").Text = "kitchen";

            // Exit is expected to write the current settings and dispose the window.
            Click(window, "退出ToolStripMenuItem");

            Assert.True(window.IsDisposed);
            string config = File.ReadAllText(ConfigPath);
            Assert.Contains("PORT=/tmp/ttySaved", config);
            // A second window reads the same file, proving the round trip.
            window = Open("en-US");
            Assert.Equal("/tmp/ttySaved", Text(window, "comboBox_serialPort"));
            Assert.Equal("/tmp/saved/", Text(window, "textBox_savePath"));
            Assert.Equal("kitchen", Text(window, "textBox_tag"));
        }

        [Fact]
        public void VersionItemShowsTheAssemblyVersion()
        {
            window = Open("en-US");
            string shown = null;
            // Records the label, then closes the dialog so the blocked Click returns.
            WhenShown<Form3>(form => { shown = form.Controls["label_version"].Text; form.Close(); });

            Click(window, "fW版本ToolStripMenuItem");

            Assert.Contains(typeof(Lidar_Console).Assembly.GetName().Version.ToString(), shown);
        }

        [Fact]
        public void LanguageItemsSwitchTheTexts()
        {
            window = Open("en-US");

            // Switching to Chinese and back checks both directions on the same window.
            Click(window, "中文ToolStripMenuItem");
            Assert.Equal("开始", Text(window, "button_start"));
            Assert.Equal("数据窗口", Text(window, "label18"));
            Assert.Equal("LDS 控制台", window.Text);

            Click(window, "englishToolStripMenuItem1");
            Assert.Equal("Start", Text(window, "button_start"));
            Assert.Equal("Log", Text(window, "label18"));
            Assert.Equal("LDS Console", window.Text);
        }

        [Fact]
        public void SpeedSelectionWhileStoppedShowsTheResolution()
        {
            window = Open("en-US");

            // Changing the speed while not started still updates the resolution text.
            Field<ComboBox>(window, "comboBox_Speed").SelectedIndex = 0;

            Assert.Equal("1/3", Text(window, "textBox_resolution"));
        }

        [Fact]
        public void ResetEmptiesTheLog()
        {
            window = Open("en-US");
            Field<RichTextBox>(window, "richTextBox_result").AppendText("12:00:00 Port Off\r\n");

            Click(window, "button_reset");

            Assert.Equal("", Text(window, "richTextBox_result"));
        }
    }
}
