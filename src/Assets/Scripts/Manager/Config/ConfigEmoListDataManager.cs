/*
 * Holds emote list entries read from a local XML file, each with integer ID, Type and three Action
 * values plus name, icon and effect strings. LoadServerXmlWithText rebuilds the list from server
 * XML via GetXmlList, saves it locally, and puts the previous list back on any error.
 * GetEmoListDataById searches by integer ID.
 */
using Assets.Scripts.Datas.ConfigDatas;
using Framework;
using Framework.OSAbstract;
using System;
using System.Collections.Generic;
using System.Xml;
using UnityEngine;
namespace Assets.Scripts.Manager.Config
{
    class ConfigEmoListDataManager : Singleton<ConfigEmoListDataManager>
    {
        private const string LocalConfigXml = "ConfigEmoListData.xml";

        public List<EmoListData> EmoListDataList = new List<EmoListData>();

        public void LoadXml()
        {
            EmoListDataList =
                UtilXmlSerializer.Instance.DeserializeFromFile<List<EmoListData>>(LocalConfigXml);

            // A null result from deserialization becomes an empty list, so lookups see zero
            // entries.
            if (null == EmoListDataList)
            {
                EmoListDataList = new List<EmoListData>();
            }
        }

        public void LoadServerXmlWithText(string xmlText)
        {
            // Reference kept for the catch; GetXmlList assigns a new list, so this one stays
            // unchanged and can be put back.
            List<EmoListData> oldList = EmoListDataList;
            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.XmlResolver = null;
                xmlDoc.LoadXml(xmlText);

                this.GetXmlList(xmlDoc);
                // Saving happens only after the whole document parsed; if saving throws, the list
                // is still rolled back even though parsing succeeded.
                UtilXmlSerializer.Instance.SerializerXmlToFile(LocalConfigXml, EmoListDataList);
            }
            catch (Exception ex)
            {
                EmoListDataList = oldList;
                CSysLog.Instance.Write(SysLogLevel.ERR, string.Format("加载服务器emolist配置xmlText=[{0}]出错! err={1}", xmlText, ex.ToString()));
                return;
            }

        }

        /// <summary>
        /// 解析xml数据
        /// </summary>
        /// <param name="xmlDoc"></param>
        private void GetXmlList(XmlDocument xmlDoc)
        {
            EmoListDataList = new List<EmoListData>();
            XmlElement xmlRoot = UtilXmlSerializer.NextElement(xmlDoc.DocumentElement.FirstChild);
            while (xmlRoot != null)
            {
                EmoListData emoListData = new EmoListData();
                // Id, Type and Action1 to Action3 go through int.Parse, so a missing attribute
                // (empty string) or a non-numeric value throws and abandons the whole update;
                // string fields simply take empty strings.
                emoListData.ID = int.Parse(xmlRoot.GetAttribute("Id"));
                emoListData.Type = int.Parse(xmlRoot.GetAttribute("Type"));
                emoListData.Name = xmlRoot.GetAttribute("Name");
                emoListData.Icon = xmlRoot.GetAttribute("Icon");
                emoListData.Action1 = int.Parse(xmlRoot.GetAttribute("Action1"));
                emoListData.Action2 = int.Parse(xmlRoot.GetAttribute("Action2"));
                emoListData.Action3 = int.Parse(xmlRoot.GetAttribute("Action3"));
                emoListData.Effect = xmlRoot.GetAttribute("Effect");

                EmoListDataList.Add(emoListData);
                xmlRoot = UtilXmlSerializer.NextElement(xmlRoot.NextSibling);

                CSysLog.Instance.Write(SysLogLevel.DEBUG, string.Format("获取emolist配置 ID={0}, Type={1}, Name={2}, Icon={3} "
                    , emoListData.ID, emoListData.Type, emoListData.Name, emoListData.Icon));
            }
        }

        public EmoListData GetEmoListDataById(int id)
        {
            EmoListData emoListData = null;
            // The first entry with an equal ID wins; null when none matches.
            for (int i = 0; i < EmoListDataList.Count; i++)
            {
                if (id == EmoListDataList[i].ID)
                {
                    emoListData = EmoListDataList[i];
                    break;
                }
            }
            return emoListData;
        }

    }
}
