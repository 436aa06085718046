/*
 * Creates, reads and updates a small XML settings file, ConTPB.xml, in the application's base
 * directory, whose config root holds autoStart, refresh and usermmi elements. CreatNewXml must
 * have written the file before DataIn or update can find it. Every read or update reloads the file
 * from disk, so callers always see the saved values rather than a cached copy.
 */
using System;
using System.IO;
using System.Xml;

namespace TaoPennyBank
{
    class XmlProcess
    {
        /// <summary>
        /// 是否随系统自动启动
        /// </summary>
        public const string AutoStart = "autoStart";
        /// <summary>
        /// 是否显示限币计时
        /// </summary>
        public const string Refresh = "refresh";
        /// <summary>
        /// 选择的用户
        /// </summary>
        public const string Usermmi = "usermmi";

        
         
         private string workDir = AppDomain.CurrentDomain.BaseDirectory;
        
        private XmlDocument xmlDoc;
        private XmlNode node;
        private XmlElement xmlEle;
        public void CreatNewXml()
        {
            xmlDoc = new XmlDocument();
            XmlDeclaration xmldecl;//创建xml的声明部分;
            xmldecl = xmlDoc.CreateXmlDeclaration("1.0", "utf-8", null);//写入xml的声明;
            xmlDoc.AppendChild(xmldecl);
            xmlEle = xmlDoc.CreateElement("", "config", "");//建立根结点
            xmlDoc.AppendChild(xmlEle);
            XmlNode root = xmlDoc.SelectSingleNode("config");//查找<config>  
            XmlElement nodeAutoStart = xmlDoc.CreateElement(XmlProcess.AutoStart);
            nodeAutoStart.InnerText = "1";               //创建元素<autoStart>值        
            XmlElement nodeRefresh = xmlDoc.CreateElement(XmlProcess.Refresh);
            nodeRefresh.InnerText = "0";                       //创建元素<refresh>值
            XmlElement nodeUsermmi = xmlDoc.CreateElement(XmlProcess.Usermmi);
            nodeUsermmi.InnerText = "";                    //创建元素<usermmi>值
            root.AppendChild(nodeAutoStart);
            root.AppendChild(nodeRefresh);//添加到<config>节点中
            root.AppendChild(nodeUsermmi);

            // Saving replaces any existing file, so calling this resets all three settings to
            // their defaults: autoStart 1, refresh 0, usermmi empty.
            xmlDoc.Save(workDir + "//ConTPB.xml"); //保存xml，指定路径
        }
        public string DataIn(string nodeStr)
        {            
                xmlDoc = new XmlDocument();
                xmlDoc.Load(workDir + "//ConTPB.xml");
                XmlNodeList nodeList = xmlDoc.SelectNodes(@"config");//查找<config>

                // Returns the text of the named child of the first config element; an unknown name
                // makes SelectSingleNode return null and this line throw, and a missing file makes
                // Load throw.
                return  nodeList[0].SelectSingleNode(nodeStr).InnerText;
        }
       

        /// <summary>
        /// 更新xml节点
        /// </summary>
        /// <param name="key"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public bool update(string key, string value)
        { 
            // A null or empty key or value is rejected before the file is touched, so update can
            // never set usermmi back to an empty string.
            if (null == key || "".Equals(key) || "".Equals(value) || null == value)
            {
                return false;
            }
            try
            {
                XmlDocument document = new XmlDocument();
                document.Load(workDir + "//ConTPB.xml"); //加载XML文档
                // If the key names no child of config, node is null, the assignment throws, and
                // the catch returns false without saving.
                XmlNode node = document.SelectSingleNode("config").SelectSingleNode(key);
                node.InnerText = value;
                document.Save(workDir + "//ConTPB.xml");
            }
            catch (System.Xml.XmlException)
            {
                return false;
            }
            catch (Exception)
            {
                return false;
            }
            return true;
       }

        /// <summary>
        /// 获取xml文件建立时间
        /// </summary>
        public DateTime getXmlCreTime()
        {
            FileInfo xFileInfo = new FileInfo(workDir + "//ConTPB.xml");
            // For a missing file, FileInfo does not throw; CreationTime returns a default time
            // instead.
            return xFileInfo.CreationTime;
        }
    }
}
