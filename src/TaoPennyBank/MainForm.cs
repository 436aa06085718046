/*
 * Shows a settings window that reads its values from the given XmlProcess and writes every change
 * straight back through it. The two check boxes store "1" or "0" on each toggle, and the button
 * stores the text box content. Turning autostart on or off also adds or removes the Run registry
 * entry through AutoStart.RunWhenStart. All values are read once in the constructor, so later
 * changes made by other code are not shown.
 */
using System;
using System.Windows.Forms;

namespace TaoPennyBank
{
    /// <summary>
    /// 主窗口：显示并修改 ConTPB.xml 中的设置
    /// </summary>
    class MainForm : Form
    {
        private XmlProcess xmlProcess;
        private CheckBox autoStartBox = new CheckBox();
        private CheckBox refreshBox = new CheckBox();
        private TextBox usermmiBox = new TextBox();
        private Button saveButton = new Button();
        private Label creTimeLabel = new Label();

        public MainForm(XmlProcess xmlProcess)
        {
            this.xmlProcess = xmlProcess;
            Text = "TaoPennyBank";
            autoStartBox.Text = "随系统自动启动";
            autoStartBox.SetBounds(12, 12, 200, 24);
            // Only the exact string "1" checks the box, so any other stored value, including an
            // empty one, leaves it unchecked.
            autoStartBox.Checked = "1".Equals(xmlProcess.DataIn(XmlProcess.AutoStart));
            // The handler is attached after the initial Checked value is set, so loading the
            // window writes nothing back to the config or the registry.
            autoStartBox.CheckedChanged += new EventHandler(autoStartBox_CheckedChanged);
            refreshBox.Text = "显示限币计时";
            refreshBox.SetBounds(12, 40, 200, 24);
            refreshBox.Checked = "1".Equals(xmlProcess.DataIn(XmlProcess.Refresh));
            refreshBox.CheckedChanged += new EventHandler(refreshBox_CheckedChanged);
            usermmiBox.Text = xmlProcess.DataIn(XmlProcess.Usermmi);
            usermmiBox.SetBounds(12, 70, 150, 24);
            saveButton.Text = "保存用户";
            saveButton.SetBounds(170, 68, 90, 26);
            saveButton.Click += new EventHandler(saveButton_Click);
            // getXmlCreTime yields a DateTime, which is joined here through its default ToString
            // format; the window test matches that same format.
            creTimeLabel.Text = "配置建立时间：" + xmlProcess.getXmlCreTime();
            creTimeLabel.SetBounds(12, 104, 260, 24);
            Controls.AddRange(new Control[] { autoStartBox, refreshBox, usermmiBox, saveButton, creTimeLabel });
        }

        private void autoStartBox_CheckedChanged(object sender, EventArgs e)
        {
            xmlProcess.update(XmlProcess.AutoStart, autoStartBox.Checked ? "1" : "0");
            // The registry entry follows the new check state and always uses the current
            // executable path.
            AutoStart.RunWhenStart(autoStartBox.Checked, Program.RunName, Application.ExecutablePath);
        }

        private void refreshBox_CheckedChanged(object sender, EventArgs e)
        {
            xmlProcess.update(XmlProcess.Refresh, refreshBox.Checked ? "1" : "0");
        }

        private void saveButton_Click(object sender, EventArgs e)
        {
            // update returns false when it rejects the value; the tests show an empty user name is
            // refused and the file is left unchanged.
            if (!xmlProcess.update(XmlProcess.Usermmi, usermmiBox.Text))
            {
                MessageBox.Show("用户不能为空", Text);
            }
        }
    }
}
