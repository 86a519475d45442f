/*
 * Keeps a list of AwardPlayer entries, each with ID, Issue and PlayerName, loaded from a local XML
 * file. LoadServerXmlWithText replaces the list from server XML through GetXmlList and then saves
 * it to that file so LoadXml can read it back. GetAwardInfoByID looks entries up by ID.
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
    class ConfigAwardManager : Singleton<ConfigAwardManager>
    {
        private const string LocalConfigXml = "ConfigAwardPlayerData.xml";

        public List<AwardPlayer> AwardPlayerList = new List<AwardPlayer>();

        public void LoadXml()
        {
            AwardPlayerList = UtilXmlSerializer.Instance.DeserializeFromFile<List<AwardPlayer>>(LocalConfigXml);
            // A null result from deserialization becomes an empty list, so GetAwardInfoByID loops
            // over zero items.
            if (null == AwardPlayerList)
            {
                AwardPlayerList = new List<AwardPlayer>();
            }
        }


        public void LoadServerXmlWithText(string xmlText)
        {
            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                // Null resolver: external resources referenced in the text are not fetched.
                xmlDoc.XmlResolver = null;
                xmlDoc.LoadXml(xmlText);

                this.GetXmlList(xmlDoc);
                // Only reached after parsing succeeded; errors from either step are logged with
                // the raw text and not rethrown.
                UtilXmlSerializer.Instance.SerializerXmlToFile(LocalConfigXml, AwardPlayerList);
            }
            catch (Exception ex)
            {
                CSysLog.Instance.Write(SysLogLevel.ERR, string.Format("加载服务器活动配置xmlText=[{0}]出错! err={1}", xmlText, ex.ToString()));
                return;
            }

        }

        /// <summary>
        /// 解析xml数据
        /// </summary>
        /// <param name="xmlDoc"></param>
        private void GetXmlList(XmlDocument xmlDoc)
        {
            AwardPlayerList = new List<AwardPlayer>();
            // Creates one AwardPlayer per child element of the root, in document order; missing
            // attributes become empty strings.
            XmlElement xmlRoot = UtilXmlSerializer.NextElement(xmlDoc.DocumentElement.FirstChild);
            while (xmlRoot != null)
            {
                AwardPlayer AwardPlayer = new AwardPlayer();
                AwardPlayer.ID = xmlRoot.GetAttribute("ID");
                AwardPlayer.Issue = xmlRoot.GetAttribute("Issue");
                AwardPlayer.PlayerName = xmlRoot.GetAttribute("PlayerName");

                AwardPlayerList.Add(AwardPlayer);
                xmlRoot = UtilXmlSerializer.NextElement(xmlRoot.NextSibling);

                CSysLog.Instance.Write(SysLogLevel.DEBUG, string.Format("获取AwardPlayer配置 Issue={0},PlayerName={1} "
                     , AwardPlayer.Issue, AwardPlayer.PlayerName));
            }
        }

        public AwardPlayer GetAwardInfoByID(string id)
        {
            AwardPlayer AwardPlayer = null;
            // Returns the first entry whose string ID equals id, or null.
            for (int i = 0; i < AwardPlayerList.Count; i++)
            {
                if (AwardPlayerList[i].ID == id)
                {
                    AwardPlayer = AwardPlayerList[i];
                    break;
                }
            }
            return AwardPlayer;
        }
    }
}
