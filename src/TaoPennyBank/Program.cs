/*
 * Starts the application by loading or creating ConTPB.xml, syncing autostart, and then opening
 * MainForm on that configuration. LoadConfig is public so tests can run the same startup path
 * without a window.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace TaoPennyBank
{
    static class Program
    {
        /// <summary>
        /// 随系统启动时注册表中的名称
        /// </summary>
        public const string RunName = "TaoPennyBank";

        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.Run(new MainForm(LoadConfig()));
        }

        /// <summary>
        /// 首次启动时建立配置文件，并按配置设置随系统启动
        /// </summary>
        public static XmlProcess LoadConfig()
        {
            XmlProcess xmlProcess = new XmlProcess();
            // The file is looked up next to the program rather than in the working directory,
            // because the working directory can differ when the program starts with the system.
            if (!File.Exists(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ConTPB.xml")))
            {
                xmlProcess.CreatNewXml();
            }
            // This runs on every start, not only the first, so the Run entry is rewritten to the
            // current executable path and matches the stored setting.
            AutoStart.RunWhenStart("1".Equals(xmlProcess.DataIn(XmlProcess.AutoStart)), RunName, Application.ExecutablePath);
            return xmlProcess;
        }
    }
}
