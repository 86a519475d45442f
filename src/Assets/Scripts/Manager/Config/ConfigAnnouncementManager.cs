/*
 * Holds one announcement, its text and ID, both as an AnnouncementData object and as two plain
 * string fields. LoadXml copies the saved object into the strings. LoadServerXmlWithText takes
 * them from server XML via GetXmlList and saves the object back to the same local file.
 */
using Assets.Scripts.Datas.ConfigDatas;
using Framework;
using Framework.OSAbstract;
using System;
using System.Xml;
namespace Assets.Scripts.Manager.Config
{
    /// <summary>
    /// 公告配置
    /// </summary>
    public class ConfigAnnouncementManager : Singleton<ConfigAnnouncementManager>
    {
        private const string LocalConfigXml = "ConfigAnnouncementData.xml";

        public AnnouncementData mAnnouncementData;
        public string AnnouncementInfo = string.Empty;
        public string AnnouncementID = string.Empty;

        public void LoadXml()
        {
            mAnnouncementData =
                UtilXmlSerializer.Instance.DeserializeFromFile<AnnouncementData>(LocalConfigXml);

            // When nothing was deserialized, the two strings keep their prior values, which start
            // as empty strings.
            if (null != mAnnouncementData)
            {
                AnnouncementInfo = mAnnouncementData.AnnouncementInfo;
                AnnouncementID = mAnnouncementData.AnnouncementID;
            }
        }

        public void LoadServerXmlWithText(string xmlText)
        {
            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.XmlResolver = null;
                xmlDoc.LoadXml(xmlText);

                this.GetXmlList(xmlDoc);
                // Saves mAnnouncementData; if the server XML had no child elements, GetXmlList
                // left it unchanged, so the previous object, possibly null, is written.
                UtilXmlSerializer.Instance.SerializerXmlToFile(LocalConfigXml, mAnnouncementData);
            }
            catch (Exception ex)
            {
                CSysLog.Instance.Write(SysLogLevel.ERR, string.Format("加载服务器公告配置xmlText=[{0}]出错! err={1}", xmlText, ex.ToString()));
                return;
            }

        }

        /// <summary>
        /// 解析xml数据
        /// </summary>
        /// <param name="xmlDoc"></param>
        private void GetXmlList(XmlDocument xmlDoc)
        {
            XmlElement xmlRoot = UtilXmlSerializer.NextElement(xmlDoc.DocumentElement.FirstChild);
            // Every child element overwrites both strings and the object, so only the last one is
            // kept: with two children whose IDs are "1" and "2", AnnouncementID ends as "2".
            while (xmlRoot != null)
            {
                AnnouncementInfo = xmlRoot.GetAttribute("Info");
                AnnouncementID = xmlRoot.GetAttribute("ID");

                mAnnouncementData = new AnnouncementData();
                mAnnouncementData.AnnouncementInfo = AnnouncementInfo;
                mAnnouncementData.AnnouncementID = AnnouncementID;

                CSysLog.Instance.Write(SysLogLevel.DEBUG, string.Format("获取公告配置: AnnouncementInfo={0}, ID={1}"
                            , AnnouncementInfo, AnnouncementID));

                xmlRoot = UtilXmlSerializer.NextElement(xmlRoot.NextSibling);
            }
        }

    }
}
