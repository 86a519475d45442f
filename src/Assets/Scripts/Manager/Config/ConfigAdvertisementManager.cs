/*
 * Holds the advertisement configuration as a list of AdvertisementData read from a local XML file.
 * LoadServerXmlWithText parses server XML through GetXmlList, which rebuilds the list from the
 * root's child elements. It then saves that list to the local file for later LoadXml calls, and
 * GetAdvertisementById searches the list.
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
    public class ConfigAdvertisementManager : Singleton<ConfigAdvertisementManager>
    {
        private const string LocalConfigXml = "ConfigAdvertisementListData.xml";

        public List<AdvertisementData> AdvertisementDataList = new List<AdvertisementData>();

        public void LoadXml()
        {
            AdvertisementDataList =
                UtilXmlSerializer.Instance.DeserializeFromFile<List<AdvertisementData>>(LocalConfigXml);

            // A null result from deserialization becomes an empty list, so GetAdvertisementById
            // loops over zero items.
            if (null == AdvertisementDataList)
            {
                AdvertisementDataList = new List<AdvertisementData>();
            }
        }

        public void LoadServerXmlWithText(string xmlText)
        {
            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                // Null resolver, so external resources named in the server text are not fetched.
                xmlDoc.XmlResolver = null;
                xmlDoc.LoadXml(xmlText);

                this.GetXmlList(xmlDoc);
                // Reached only after parsing finished; a failure in parsing or in saving is logged
                // together with the raw text, and the method returns.
                UtilXmlSerializer.Instance.SerializerXmlToFile(LocalConfigXml, AdvertisementDataList);
            }
            catch (Exception ex)
            {
                CSysLog.Instance.Write(SysLogLevel.ERR, string.Format("加载服务器广告配置xmlText=[{0}]出错! err={1}", xmlText, ex.ToString()));
                return;
            }

        }

        /// <summary>
        /// 解析xml数据
        /// </summary>
        /// <param name="xmlDoc"></param>
        private void GetXmlList(XmlDocument xmlDoc)
        {
            AdvertisementDataList = new List<Datas.ConfigDatas.AdvertisementData>();
            // Each child element yields one entry with ID, ServerResID and Description. Absent
            // attributes read as empty strings, and since every field is a string, nothing is
            // parsed here that could throw.
            XmlElement xmlRoot = UtilXmlSerializer.NextElement(xmlDoc.DocumentElement.FirstChild);
            while (xmlRoot != null)
            {
                var advertisementData = new AdvertisementData();
                advertisementData.ID = xmlRoot.GetAttribute("ID");
                advertisementData.ServerResID = xmlRoot.GetAttribute("ServerResID");
                advertisementData.Description = xmlRoot.GetAttribute("Description");
                AdvertisementDataList.Add(advertisementData);
                xmlRoot = UtilXmlSerializer.NextElement(xmlRoot.NextSibling);

                CSysLog.Instance.Write(SysLogLevel.DEBUG, string.Format("获取广告配置 ID={0}, ServerResID={1}, Description={2} "
                    , advertisementData.ID, advertisementData.ServerResID, advertisementData.Description));
            }
        }

        public AdvertisementData GetAdvertisementById(string id)
        {
            AdvertisementData advertisementData = null;
            // Returns the first entry whose ID equals id; null when none matches or the list is
            // empty.
            for (int i = 0; i < AdvertisementDataList.Count; i++)
            {
                if (id == AdvertisementDataList[i].ID)
                {
                    advertisementData = AdvertisementDataList[i];
                    break;
                }
            }
            return advertisementData;
        }

    }
}
