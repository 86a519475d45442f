// The newest client version the server announces (server config UseType 19).
using System;
using System.Xml;
using Assets.Scripts.Datas.ConfigDatas;
using Framework;
using Framework.OSAbstract;

namespace Assets.Scripts.Manager.Config
{
    /// <summary>
    /// Keeps one VersionInfo, and each load replaces it whole.
    /// </summary>
    public class ConfigVersionControlManager : Singleton<ConfigVersionControlManager>
    {
        const string LocalConfigXml = "ConfigVersionControlData.xml";
        /// <summary>
        /// Defaults give an empty name and version 0 before any file or server text is loaded.
        /// </summary>
        VersionInfo mVersionInfo = new VersionInfo { VersionName = string.Empty, VersionInt = "0" };

        public string VersionName
        {
            get { return mVersionInfo.VersionName; }
        }

        public int VersinInt
        {
            // Parsed on every read; a value stored by LoadServerXmlWithText has already passed
            // int.Parse, so it reads back unchanged.
            get { return int.Parse(mVersionInfo.VersionInt); }
        }

        public void LoadXml()
        {
            VersionInfo info = Singleton<UtilXmlSerializer>.Instance.DeserializeFromFile<VersionInfo>(LocalConfigXml);
            if (info != null)
            {
                mVersionInfo = info;
            }
        }

        public void LoadServerXmlWithText(string xmlText)
        {
            try
            {
                XmlDocument xd = new XmlDocument();
                xd.XmlResolver = null;
                xd.LoadXml(xmlText);
                // Only the first child element is read; with none, xn is null, the next line
                // throws, and the catch keeps the previous version.
                XmlElement xn = UtilXmlSerializer.NextElement(xd.DocumentElement.FirstChild);
                VersionInfo info = new VersionInfo();
                info.VersionName = xn.GetAttribute("VersionName");
                // Parsing and printing again keeps the number in a normal form, so "007" becomes
                // "7"; text that is not a number throws before mVersionInfo changes.
                info.VersionInt = int.Parse(xn.GetAttribute("VersionInt")).ToString();
                // Assigned only after both attributes were read, so a failure leaves the old
                // version in place.
                mVersionInfo = info;
                Singleton<UtilXmlSerializer>.Instance.SerializerXmlToFile(LocalConfigXml, mVersionInfo);
            }
            catch (Exception ex)
            {
                CSysLog.Instance.Write(SysLogLevel.ERR, string.Format("加载服务器版本控制配置xmlText=[{0}]出错! err={1}", xmlText, ex.ToString()));
            }
        }
    }
}
