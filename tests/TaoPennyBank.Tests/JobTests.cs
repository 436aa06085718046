/*
 * Tests the startup path and the window against the real config file beside the test assembly and
 * the real HKLM Run key. The constructor gives each test a missing config file and a fresh
 * temporary working directory, so it imitates a first launch at system start. Dispose removes the
 * Run value, restores the directory, and deletes both the temporary directory and the config file.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace TaoPennyBank
{
    public class JobTests : IDisposable
    {
        // AutoStart 的键名：Mono 按键名缓存注册表项
        private const string RunKey = "SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Run";
        private string oldDir = Directory.GetCurrentDirectory();
        /// <summary>
        /// Field initializers run for each test instance, so each test gets its own temporary
        /// directory.
        /// </summary>
        private string tempDir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
        private string config = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ConTPB.xml");

        // 随系统启动时工作目录不是程序目录
        public JobTests()
        {
            // Deleting the file forces LoadConfig to take the first-start branch that creates it.
            File.Delete(config);
            Directory.SetCurrentDirectory(tempDir);
        }

        public void Dispose()
        {
            // With false, the path argument is not needed; this call only removes the entry.
            AutoStart.RunWhenStart(false, Program.RunName, "");
            Directory.SetCurrentDirectory(oldDir);
            Directory.Delete(tempDir, true);
            File.Delete(config);
        }

        private static object RunValue()
        {
            // GetValue returns null when the value is absent, and the check after disabling
            // autostart relies on that.
            return Registry.LocalMachine.OpenSubKey(RunKey).GetValue(Program.RunName);
        }

        [Fact]
        public void FirstStartWritesDefaultsAndUpdatePersists()
        {
            XmlProcess xml = Program.LoadConfig();
            Assert.True(File.Exists(config));
            Assert.Equal("1", xml.DataIn(XmlProcess.AutoStart));
            Assert.Equal("0", xml.DataIn(XmlProcess.Refresh));
            Assert.Equal("", xml.DataIn(XmlProcess.Usermmi));
            // The default AutoStart value is "1", so the first LoadConfig should already have
            // registered the executable.
            Assert.Equal(Application.ExecutablePath, RunValue());
            Assert.InRange(xml.getXmlCreTime(), DateTime.Now.AddMinutes(-1), DateTime.Now);

            Assert.True(xml.update(XmlProcess.Usermmi, "abc"));
            // The file now exists, so a second LoadConfig reads it from disk and does not recreate
            // it, which proves that update persisted the change.
            Assert.Equal("abc", Program.LoadConfig().DataIn(XmlProcess.Usermmi));
            // This snapshot lets the test confirm that the three rejected updates below leave the
            // file byte-for-byte unchanged.
            string saved = File.ReadAllText(config);
            Assert.False(xml.update("", "1"));
            Assert.False(xml.update(XmlProcess.Usermmi, ""));
            Assert.False(xml.update("unknown", "1"));
            Assert.Equal(saved, File.ReadAllText(config));
        }

        [Fact]
        public void WindowShowsAndChangesSettings()
        {
            XmlProcess xml = Program.LoadConfig();
            // These values are set before the form is built, because the constructor reads them
            // only once.
            xml.update(XmlProcess.Refresh, "1");
            xml.update(XmlProcess.Usermmi, "abc");
            MainForm form = new MainForm(xml);
            CheckBox autoStart = form.Controls.OfType<CheckBox>().Single(c => c.Text == "随系统自动启动");
            CheckBox refresh = form.Controls.OfType<CheckBox>().Single(c => c.Text == "显示限币计时");
            Assert.True(autoStart.Checked);
            Assert.True(refresh.Checked);
            Assert.Equal("abc", form.Controls.OfType<TextBox>().Single().Text);
            Assert.Contains(form.Controls.Cast<Control>(), c => c.Text.Contains(xml.getXmlCreTime().ToString()));

            // Setting Checked from code raises CheckedChanged, so the handlers run without any
            // user input.
            autoStart.Checked = false;
            Assert.Equal("0", xml.DataIn(XmlProcess.AutoStart));
            Assert.Null(RunValue());
            AutoStart.RunWhenStart(false, Program.RunName, "");
            autoStart.Checked = true;
            Assert.Equal("1", xml.DataIn(XmlProcess.AutoStart));
            Assert.Equal(Application.ExecutablePath, RunValue());
            refresh.Checked = false;
            Assert.Equal("0", xml.DataIn(XmlProcess.Refresh));
        }
    }
}
