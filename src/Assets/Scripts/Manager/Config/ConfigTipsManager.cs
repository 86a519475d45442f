// The tips list (server config UseType 9).
using System;
using System.Collections.Generic;
using System.Xml;
using Assets.Scripts.Datas.ConfigDatas;
using Framework;
using Framework.OSAbstract;

namespace Assets.Scripts.Manager.Config
{
    /// <summary>
    /// Unlike the text and tip-box tables there is no lookup map; callers read TipsDataList
    /// directly, in the order of the XML elements.
    /// </summary>
    public class ConfigTipsManager : Singleton<ConfigTipsManager>
    {
        const string LocalConfigXml = "ConfigTipsListData.xml";
        public List<TipsData> TipsDataList = new List<TipsData>();

        public void LoadXml()
        {
            // With no saved file the deserializer returns null, so the list falls back to empty.
            TipsDataList = Singleton<UtilXmlSerializer>.Instance.DeserializeFromFile<List<TipsData>>(LocalConfigXml);
            if (TipsDataList == null)
            {
                TipsDataList = new List<TipsData>();
            }
        }

        public void LoadServerXmlWithText(string xmlText)
        {
            try
            {
                XmlDocument xd = new XmlDocument();
                xd.XmlResolver = null;
                xd.LoadXml(xmlText);
                TipsDataList = new List<TipsData>();
                XmlElement xn = UtilXmlSerializer.NextElement(xd.DocumentElement.FirstChild);
                while (xn != null)
                {
                    TipsData data = new TipsData();
                    // A missing or non-numeric Id makes Parse throw and lands in the catch; a
                    // missing Message just becomes an empty string.
                    data.Id = int.Parse(xn.GetAttribute("Id"));
                    data.Message = xn.GetAttribute("Message");
                    TipsDataList.Add(data);
                    xn = UtilXmlSerializer.NextElement(xn.NextSibling);
                }
                // Saved only after every element parsed, so the file never holds a partly read
                // list.
                Singleton<UtilXmlSerializer>.Instance.SerializerXmlToFile(LocalConfigXml, TipsDataList);
            }
            catch (Exception ex)
            {
                CSysLog.Instance.Write(SysLogLevel.ERR, string.Format("加载服务器Tips配置xmlText=[{0}]出错! err={1}", xmlText, ex.ToString()));
            }
        }
    }
}
