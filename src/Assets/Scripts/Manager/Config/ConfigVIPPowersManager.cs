// The VIP privilege table (server config UseType 14); the row with PowerDescript "0" holds the diamond price of each tier.
using System;
using System.Collections.Generic;
using System.Xml;
using Assets.Scripts.Datas.ConfigDatas;
using Framework;
using Framework.OSAbstract;

namespace Assets.Scripts.Manager.Config
{
    /// <summary>
    /// Every tier column is kept as raw text with no parsing, so a server reply only fails here
    /// when the XML itself is malformed.
    /// </summary>
    public class ConfigVIPPowersManager : Singleton<ConfigVIPPowersManager>
    {
        const string LocalConfigXml = "ConfigVIPPowersListData.xml";
        /// <summary>
        /// Private, but GetVIPPowersData hands out this same list, so callers see later reloads
        /// only if they ask again.
        /// </summary>
        List<VIPPowersData> mVIPPowersDataList = new List<VIPPowersData>();

        public void LoadXml()
        {
            mVIPPowersDataList = Singleton<UtilXmlSerializer>.Instance.DeserializeFromFile<List<VIPPowersData>>(LocalConfigXml);
            if (mVIPPowersDataList == null)
            {
                mVIPPowersDataList = new List<VIPPowersData>();
            }
        }

        public void LoadServerXmlWithText(string xmlText)
        {
            try
            {
                XmlDocument xd = new XmlDocument();
                xd.XmlResolver = null;
                xd.LoadXml(xmlText);
                // Replaced before the loop, so rows are read in document order into a fresh list.
                mVIPPowersDataList = new List<VIPPowersData>();
                XmlElement xn = UtilXmlSerializer.NextElement(xd.DocumentElement.FirstChild);
                while (xn != null)
                {
                    VIPPowersData data = new VIPPowersData();
                    data.PowerDescript = xn.GetAttribute("PowerDescript");
                    data.Bronze = xn.GetAttribute("Bronze");
                    data.Silver = xn.GetAttribute("Silver");
                    data.Gold = xn.GetAttribute("Gold");
                    data.Platinum = xn.GetAttribute("Platinum");
                    data.VIP = xn.GetAttribute("VIP");
                    mVIPPowersDataList.Add(data);
                    xn = UtilXmlSerializer.NextElement(xn.NextSibling);
                }
                // Saved after the whole list is read, so the next start loads it instead of the
                // shipped copy.
                Singleton<UtilXmlSerializer>.Instance.SerializerXmlToFile(LocalConfigXml, mVIPPowersDataList);
            }
            catch (Exception ex)
            {
                CSysLog.Instance.Write(SysLogLevel.ERR, string.Format("加载服务器VIP权限配置xmlText=[{0}]出错! err={1}", xmlText, ex.ToString()));
            }
        }

        /// <summary>
        /// Returns the live list, not a copy; changes made by a caller stay until the next load.
        /// </summary>
        public List<VIPPowersData> GetVIPPowersData()
        {
            return mVIPPowersDataList;
        }
    }
}
