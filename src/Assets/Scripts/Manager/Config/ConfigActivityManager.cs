/*
 * Keeps the activity configuration as a list of ActivityData and caches one GameObject per
 * activity ID. LoadXml fills the list from the local XML file. LoadServerXmlWithText parses server
 * XML through GetXmlList, which replaces the list, and then writes the new list back to that same
 * file so a later LoadXml reads it. GetActivityGoById reads the GameObject cache first and
 * otherwise calls LoadItemGoToMap. That method finds the entry with GetActivityDataByID and asks
 * AssetBundleManager for the object under its ServerResID.
 */
using Assets.Scripts.Datas.ConfigDatas;
using Framework;
using Framework.OSAbstract;
using Framework.Unity;
using System;
using System.Collections.Generic;
using System.Xml;
using UnityEngine;
namespace Assets.Scripts.Manager.Config
{
    class ConfigActivityManager : Singleton<ConfigActivityManager>
    {
        private const string LocalConfigXml = "ConfigActivityListData.xml";

        public List<ActivityData> ActivityDataList = new List<ActivityData>();

        /// <summary>
        /// LoadItemGoToMap adds only non-null objects, so an ID whose asset was not found is looked
        /// up again on the next call.
        /// </summary>
        public Dictionary<string, GameObject> ActivityGoMap = new Dictionary<string, GameObject>();

        public List<string> OpenIdList = new List<string>();

        public void LoadXml()
        {
            // When deserialization yields null, the next lines fall back to an empty list, so
            // lookups iterate over zero items instead of dereferencing null.
            ActivityDataList = UtilXmlSerializer.Instance.DeserializeFromFile<List<ActivityData>>(LocalConfigXml);
            if (null == ActivityDataList)
            {
                ActivityDataList = new List<ActivityData>();
            }
        }


        public void LoadServerXmlWithText(string xmlText)
        {
            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                // With a null resolver the parser does not fetch external resources referenced in
                // the server text.
                xmlDoc.XmlResolver = null;
                xmlDoc.LoadXml(xmlText);

                this.GetXmlList(xmlDoc);
                // Reached only after parsing finished; an exception from parsing or from writing
                // goes to the catch, which logs the raw text with the exception and returns.
                UtilXmlSerializer.Instance.SerializerXmlToFile(LocalConfigXml, ActivityDataList);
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
            ActivityDataList = new List<Datas.ConfigDatas.ActivityData>();
            // Walks the root element's child elements in document order and stops once NextElement
            // returns null; missing attributes come back from GetAttribute as empty strings, and
            // no value is parsed here.
            XmlElement xmlRoot = UtilXmlSerializer.NextElement(xmlDoc.DocumentElement.FirstChild);
            while (xmlRoot != null)
            {
                ActivityData activityData = new ActivityData();
                activityData.ID = xmlRoot.GetAttribute("ID");
                activityData.ActivityName = xmlRoot.GetAttribute("ActivityName");
                activityData.ServerResID = xmlRoot.GetAttribute("ServerResID");
                activityData.BigItemServerResID = xmlRoot.GetAttribute("BigItemServerResID");
                activityData.Openning = xmlRoot.GetAttribute("Openning");
                activityData.Jump = xmlRoot.GetAttribute("Jump");
                ActivityDataList.Add(activityData);
                xmlRoot = UtilXmlSerializer.NextElement(xmlRoot.NextSibling);

                CSysLog.Instance.Write(SysLogLevel.DEBUG, string.Format("获取活动配置 ID={0}, ActivityName={1}, ServerResID={2}, BigItemServerResID={3} "
                    , activityData.ID, activityData.ActivityName, activityData.ServerResID, activityData.BigItemServerResID));
            }
        }

        /// <summary>
        /// Returns null when the ID has no config entry or no asset, and also when the ID is
        /// already in the map; GetActivityGoById checks the map first, so it never reaches that
        /// last case.
        /// </summary>
        public GameObject LoadItemGoToMap(string id)
        {
            GameObject itemGo = null;
            if (!ActivityGoMap.ContainsKey(id))
            {
                var itemData = this.GetActivityDataByID(id);
                if (null != itemData)
                {
                    itemGo = MonoSingletonAsGameObject<AssetBundleManager>.Instance.GetGameObjectDataByID(itemData.ServerResID);
                    if (null != itemGo)
                    {
                        ActivityGoMap.Add(id, itemGo);
                    }
                }
            }

            return itemGo;
        }
        public ActivityData GetActivityDataByID(string id)
        {
            ActivityData activityData = null;
            // Linear scan with ordinal string equality; the first matching entry wins, and null
            // means no match.
            for (int i = 0; i < ActivityDataList.Count; i++)
            {
                if (ActivityDataList[i].ID == id)
                {
                    activityData = ActivityDataList[i];
                    break;
                }
            }
            return activityData;
        }

        /// <summary>
        /// 根据Id获取item预制
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public GameObject GetActivityGoById(string id)
        {
            GameObject itemGo = null;
            if (ActivityGoMap.ContainsKey(id))
            {
                itemGo = ActivityGoMap[id];
            }
            else
            {
                itemGo = LoadItemGoToMap(id);
            }

            return itemGo;
        }
    }
}
