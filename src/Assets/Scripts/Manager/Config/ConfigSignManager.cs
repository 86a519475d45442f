/*
 * Keeps sign-in configuration rows loaded from a locally serialized XML file or from
 * server-supplied XML text, with lookup by row ID. After either load, LoadAwardDataInfo runs, and
 * here it only replaces AwardDataMap with a new empty map. Award lookups therefore find entries
 * only if other code fills the public map.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using Assets.Scripts.Datas.ConfigDatas;
using Framework;
using Framework.OSAbstract;
using Assets.Scripts.Datas.GameDatas;

namespace Assets.Scripts.Manager.Config
{
    public class ConfigSignManager : Singleton<ConfigSignManager>
    {
        const string LocalConfigXml = "ConfigSignListData.xml";
        public List<SignData> SignDataList = new List<SignData>();
        public Dictionary<int, List<AwardData>> AwardDataMap = new Dictionary<int, List<AwardData>>();

        public ConfigSignManager()
        {

        }

        public void LoadXml()
        {
            SignDataList = Singleton<UtilXmlSerializer>.Instance.DeserializeFromFile<List<SignData>>(LocalConfigXml);
            if (SignDataList == null)
            {
                SignDataList = new List<SignData>();
            }
            LoadAwardDataInfo();
        }

        private void LoadAwardDataInfo()
        {
            AwardDataMap = new Dictionary<int, List<AwardData>>();
        }
        /// <summary>
        /// 从服务器端无压缩的纯文本中，加载签到配置
        /// </summary>
        /// <param name="xmlText"></param>
        public void LoadServerXmlWithText(string xmlText)
        {
            // Both fields are replaced with new objects during the load rather than changed, so
            // holding the old references is enough to roll back.
            List<SignData> oldSignDataList = SignDataList;
            Dictionary<int, List<AwardData>> oldAwardDataMap = AwardDataMap;
            try
            {
                XmlDocument xd = new XmlDocument();
                xd.XmlResolver = null;
                xd.LoadXml(xmlText);
                GetXmlList(xd);
                // Saved right after parsing, so a text with a missing or non-numeric Id never
                // reaches the local file.
                Singleton<UtilXmlSerializer>.Instance.SerializerXmlToFile(LocalConfigXml, SignDataList);
                LoadAwardDataInfo();
            }
            catch (Exception ex)
            {
                SignDataList = oldSignDataList;
                AwardDataMap = oldAwardDataMap;
                CSysLog.Instance.Write(SysLogLevel.ERR, string.Format("加载服务器签到配置xmlText=[{0}]出错! err={1}", xmlText, ex.ToString()));
            }
        }

        private void GetXmlList(XmlDocument xmlDoc)
        {
            SignDataList = new List<SignData>();

            XmlElement rootNode = xmlDoc.DocumentElement;

            XmlElement xn = UtilXmlSerializer.NextElement(rootNode.FirstChild);
            while (xn != null)
            {
                SignData data = new SignData();
                // The attribute is read as "Id" while the field is ID; int.Parse throws when the
                // attribute is missing.
                data.ID = int.Parse(xn.GetAttribute("Id"));
                data.Sign = xn.GetAttribute("Sign");
                // Sign and Reward stay raw text; nothing here splits them.
                data.Reward = xn.GetAttribute("Reward");

                SignDataList.Add(data);
                xn = UtilXmlSerializer.NextElement(xn.NextSibling);
                CSysLog.Instance.Write(SysLogLevel.DEBUG, string.Format("获取签到配置 ID={0}, Sign={1}, Reward={2}, ", data.ID, data.Sign, data.Reward));
            }
        }

        /// <summary>
        /// Linear scan returning the first row with a matching ID, or null; with duplicate IDs,
        /// later rows are never returned.
        /// </summary>
        public SignData GetSignDataById(int id)
        {
            SignData data = null;
            for(int i = 0; i < SignDataList.Count; i ++ )
            {
                if(SignDataList[i].ID == id)
                {
                    data = SignDataList[i];
                    break;
                }
            }

            return data;
        }

        /// <summary>
        /// Returns null, not an empty list, for an id without an entry.
        /// </summary>
        public List<AwardData> GetAwardDataListById(int id)
        {
            List<AwardData> lists = null;
            if(AwardDataMap.ContainsKey(id))
            {
                lists = AwardDataMap[id];
            }

            return lists;
        }
    }
}
