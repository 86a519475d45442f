/*
 * Keeps the quick chat list, loaded either from a locally cached XML file or from XML text sent by
 * the server. Server text is parsed and saved back to the cache file, and the previous list is
 * restored if any step throws. Each entry pairs chat text with female and male action and sound
 * IDs, and lookups by ID use a linear scan.
 */
using System;
using System.Collections.Generic;
using Assets.Scripts.Datas.ConfigDatas;
using Framework;
using Framework.OSAbstract;
using System.Xml;

namespace Assets.Scripts.Manager.Config
{
    class ConfigQuickChatManager:Singleton<ConfigQuickChatManager>
    {
        private const string LocalConfigXml = "ConfigQuickChatListData.xml";

        /// <summary>
        /// Starting with an empty list lets lookups before LoadXml return their not-found values
        /// instead of failing on null.
        /// </summary>
        private ConfigQuickChatManager()
        {
            QuickChatList = new List<QuickChatData>(); 
        }

        public List<QuickChatData> QuickChatList
        {
            get; private set;
        } 

        public void LoadXml()
        {
            // A null result, such as when no cache file exists, becomes an empty list.
            QuickChatList = Singleton<UtilXmlSerializer>.Instance.DeserializeFromFile<List<QuickChatData>>(LocalConfigXml);
            if (null == QuickChatList)
            {
                QuickChatList = new List<QuickChatData>();
            }
        }

        public void LoadServerXmlWithText(string xmlText)
        {
            // GetXmlList replaces QuickChatList as soon as it starts, so the old reference is kept
            // to restore it if parsing or saving throws.
            List<QuickChatData> oldList = QuickChatList;
            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.XmlResolver = null;
                xmlDoc.LoadXml(xmlText);
                GetXmlList(xmlDoc);
                Singleton<UtilXmlSerializer>.Instance.SerializerXmlToFile<List<QuickChatData>>(LocalConfigXml,
                    QuickChatList);
            }
            catch (System.Exception ex)
            {
                QuickChatList = oldList;
                Singleton<CSysLog>.Instance.Write(SysLogLevel.ERR,
                    string.Format("加载服务器quickChatList配置xmlText=[{0}]出错! err={1}", xmlText, ex.ToString()));
            }
        }

        void GetXmlList(XmlDocument xmlDoc)
        {
            QuickChatList = new List<QuickChatData>();
            XmlElement root = UtilXmlSerializer.NextElement(xmlDoc.DocumentElement.FirstChild);
            while (root != null)
            {
                QuickChatData data = new QuickChatData();
                data.ID = int.Parse(root.GetAttribute("ID"));
                data.ChatInfo = root.GetAttribute("Chat");
                // All four IDs are parsed as int, so a missing or non-numeric value throws and
                // triggers the restore. The attributes are read as "Chat" and "SoudIDMale".
                data.ActionIDFemale = int.Parse(root.GetAttribute("ActionIDFemale"));
                data.ActionIDMale = int.Parse(root.GetAttribute("ActionIDMale"));
                data.SoundIDFemale = int.Parse(root.GetAttribute("SoundIDFemale"));
                data.SoudIDMale = int.Parse(root.GetAttribute("SoudIDMale"));
                QuickChatList.Add(data);
                root = UtilXmlSerializer.NextElement(root.NextSibling);

                Singleton<CSysLog>.Instance.Write(SysLogLevel.DEBUG, string.Format("获取QuickChatData配置 ID={0}, ChatInfo={1}, ActionIDFemale={2}, ActionIDMale={3} ",
                    data.ID, data.ChatInfo, data.ActionIDFemale, data.ActionIDMale));
            }
        }

        /// <summary>
        /// Returns an empty string when no entry has this ID, whereas GetQuickChatDataByID returns
        /// null.
        /// </summary>
        public string GetQuickChatInfoByID(int id)
        {
            string chatinfo = string.Empty;
            for(int i=0;i< QuickChatList.Count;i++)
            {
                if (QuickChatList[i].ID == id)
                {
                    chatinfo = QuickChatList[i].ChatInfo;
                    break;
                }
            }
            return chatinfo;
        }

        public QuickChatData GetQuickChatDataByID(int id)
        {
            QuickChatData data = null;
            for (int i = 0; i < QuickChatList.Count; i++)
            {
                if (QuickChatList[i].ID == id)
                {
                    data = QuickChatList[i];
                    break;
                }
            }
            return data;
        }
               
    }
}
