/*
 * Keeps recharge options loaded from a locally cached XML file or from server XML text; server
 * text is parsed into a new list and written to the cache file. Every attribute (Id, Diamonds, RMB
 * and Type) is kept as a string.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using Assets.Scripts.Datas.ConfigDatas;
using Framework;
using Framework.OSAbstract;
using System.Security;
using Framework.Unity;

namespace Assets.Scripts.Manager.Config
{
    class ConfigRechargeManager:Singleton<ConfigRechargeManager>
    {
        private const string LocalConfigXml = "ConfigRechargeListData.xml";

        public List<RechargeData> RechargeDataList = new List<RechargeData>();

        public void LoadXml()
        {
            // A null result, such as when no cache file exists, becomes an empty list.
            RechargeDataList = Singleton<UtilXmlSerializer>.Instance.DeserializeFromFile<List<RechargeData>>(LocalConfigXml);
            if (null == RechargeDataList)
            {
                RechargeDataList = new List<RechargeData>();
            }
        }

        public void LoadServerXmlWithText(string xmlText)
        {
            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.XmlResolver = null;
                xmlDoc.LoadXml(xmlText);
                GetXmlList(xmlDoc);
                // The cache file is written only after the whole document has been parsed; any
                // exception is logged.
                Singleton<UtilXmlSerializer>.Instance.SerializerXmlToFile<List<RechargeData>>(LocalConfigXml, RechargeDataList);
            }
            catch (System.Exception ex)
            {
                Singleton<CSysLog>.Instance.Write(SysLogLevel.ERR, string.Format("加载服务器充值配置xmlText=[{0}]出错! err={1}", xmlText, ex.ToString()));
            }
        }

        void GetXmlList(XmlDocument xmlDoc)
        {
            // No values are parsed here, so non-numeric text cannot throw at this step, and a
            // missing attribute becomes an empty string.
            RechargeDataList = new List<RechargeData>();
            XmlElement root = UtilXmlSerializer.NextElement(xmlDoc.DocumentElement.FirstChild);
            while (root != null)
            {
                RechargeData data = new RechargeData();
                data.ID = root.GetAttribute("Id");
                data.Diamonds = root.GetAttribute("Diamonds");
                data.RMB = root.GetAttribute("RMB");
                data.TYPE = root.GetAttribute("Type");
                RechargeDataList.Add(data);
                root = UtilXmlSerializer.NextElement(root.NextSibling);
                
                Singleton<CSysLog>.Instance.Write(SysLogLevel.DEBUG, string.Format("获取充值配置 ID={0}, Diamonds={1}, RMB={2} ",
                    data.ID, data.Diamonds, data.RMB));
            }
        }

        /// <summary>
        /// IDs are compared as exact strings, so "01" and "1" do not match; the first match is
        /// returned, or null if none matches.
        /// </summary>
        public RechargeData GetRechargeDataByID(string id)
        {
            RechargeData rdata = null;
            for (int i = 0; i < RechargeDataList.Count; i++)
            {
                if (RechargeDataList[i].ID == id)
                {
                    rdata = RechargeDataList[i];
                    break;
                }
            }
            return rdata;
        }

    }
}
