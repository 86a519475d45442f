// The id -> text table (server config UseType 17).
using System;
using System.Collections.Generic;
using System.Xml;
using Assets.Scripts.Datas.ConfigDatas;
using Framework;
using Framework.OSAbstract;

namespace Assets.Scripts.Manager.Config
{
    /// <summary>
    /// Maps text ids to strings; getTxtById reads only the map, which LoadDataToMap rebuilds after
    /// each load.
    /// </summary>
    public class ConfigTxtManager : Singleton<ConfigTxtManager>
    {
        const string LocalConfigXml = "ConfigTxtListData.xml";
        public List<TxtData> TxtDataList = new List<TxtData>();
        /// <summary>
        /// Filled from TxtDataList; a repeated Id keeps the text of its last row.
        /// </summary>
        Dictionary<int, string> mTxtMap = new Dictionary<int, string>();

        public void LoadXml()
        {
            TxtDataList = Singleton<UtilXmlSerializer>.Instance.DeserializeFromFile<List<TxtData>>(LocalConfigXml);
            if (TxtDataList == null)
            {
                TxtDataList = new List<TxtData>();
            }
            // Without this rebuild getTxtById would keep returning the texts of the previous load.
            LoadDataToMap();
        }

        public void LoadServerXmlWithText(string xmlText)
        {
            try
            {
                XmlDocument xd = new XmlDocument();
                xd.XmlResolver = null;
                xd.LoadXml(xmlText);
                TxtDataList = new List<TxtData>();
                XmlElement xn = UtilXmlSerializer.NextElement(xd.DocumentElement.FirstChild);
                while (xn != null)
                {
                    TxtData data = new TxtData();
                    data.Id = int.Parse(xn.GetAttribute("Id"));
                    // Only Id is parsed; a missing Txt attribute becomes an empty string rather
                    // than an error.
                    data.Txt = xn.GetAttribute("Txt");
                    TxtDataList.Add(data);
                    xn = UtilXmlSerializer.NextElement(xn.NextSibling);
                }
                LoadDataToMap();
                Singleton<UtilXmlSerializer>.Instance.SerializerXmlToFile(LocalConfigXml, TxtDataList);
            }
            catch (Exception ex)
            {
                CSysLog.Instance.Write(SysLogLevel.ERR, string.Format("加载服务器Txt配置xmlText=[{0}]出错! err={1}", xmlText, ex.ToString()));
            }
        }

        void LoadDataToMap()
        {
            mTxtMap.Clear();
            for (int i = 0; i < TxtDataList.Count; i++)
            {
                // The indexer overwrites, so duplicate ids do not throw.
                mTxtMap[TxtDataList[i].Id] = TxtDataList[i].Txt;
            }
        }

        /// <summary>
        /// An unknown id is logged and yields an empty string, never null; for example
        /// ClubManager's duty names 720 to 722 show blank when absent.
        /// </summary>
        public string getTxtById(int id)
        {
            string txt;
            if (mTxtMap.TryGetValue(id, out txt))
            {
                return txt;
            }
            CSysLog.Instance.Write(SysLogLevel.ERR, string.Format("没有找到id={0}的Txt", id));
            return string.Empty;
        }
    }
}
