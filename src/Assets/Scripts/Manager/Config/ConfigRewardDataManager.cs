/*
 * Keeps rank reward rows loaded either from a locally serialized XML file or from server-supplied
 * XML text, and derives ItemMap from them, an index from rank text to item id and count. Every
 * load path ends in LoadItemToMap, because ItemMap must be rebuilt whenever RankRewardDataList
 * changes. A server text that parses cleanly is also written back to the local file for the next
 * LoadXml.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using Assets.Scripts.Datas.ConfigDatas;
using Framework;
using Framework.OSAbstract;

namespace Assets.Scripts.Manager.Config
{
    class ConfigRewardDataManager : Singleton<ConfigRewardDataManager>
    {
        const string LocalConfigXml = "ConfigRankRewardData.xml";
        public List<RankRewardData> RankRewardDataList = new List<RankRewardData>();
        public Dictionary<string, Dictionary<int, int>> ItemMap = new Dictionary<string, Dictionary<int, int>>();

        public ConfigRewardDataManager()
        {

        }

        public void LoadXml()
        {
            RankRewardDataList = Singleton<UtilXmlSerializer>.Instance.DeserializeFromFile<List<RankRewardData>>(LocalConfigXml);
            if (RankRewardDataList == null)
            {
                RankRewardDataList = new List<RankRewardData>();
            }
            LoadItemToMap();
        }
        /// <summary>
        /// 从服务器端无压缩的纯文本中，加载排名奖励配置
        /// </summary>
        /// <param name="xmlText"></param>
        public void LoadServerXmlWithText(string xmlText)
        {
            // GetXmlList assigns a fresh list rather than changing this one, so keeping the
            // reference is enough to roll back.
            List<RankRewardData> oldList = RankRewardDataList;
            try
            {
                XmlDocument xd = new XmlDocument();
                xd.XmlResolver = null;
                xd.LoadXml(xmlText);
                GetXmlList(xd);
                LoadItemToMap();
                // Saved only after parsing and map building succeed, so a bad server text never
                // reaches the local file.
                Singleton<UtilXmlSerializer>.Instance.SerializerXmlToFile(LocalConfigXml, RankRewardDataList);
            }
            catch (Exception ex)
            {
                CSysLog.Instance.Write(SysLogLevel.ERR, string.Format("加载服务器emolist配置xmlText=[{0}]出错! err={1}", xmlText, ex.ToString()));
                RankRewardDataList = oldList;
                // ItemMap was cleared in place and may be half built, so it is rebuilt from the
                // restored list.
                LoadItemToMap();
            }
        }

        private void GetXmlList(XmlDocument xmlDoc)
        {
            RankRewardDataList = new List<RankRewardData>();

            XmlElement rootNode = xmlDoc.DocumentElement;

            XmlElement xn = UtilXmlSerializer.NextElement(rootNode.FirstChild);
            while (xn != null)
            {
                RankRewardData data = new RankRewardData();
                data.Rank = xn.GetAttribute("Rank");
                data.Item = xn.GetAttribute("Item");
                data.Coin = Int64.Parse(xn.GetAttribute("Coin"));
                data.Ticket = int.Parse(xn.GetAttribute("Ticket"));
                data.Diamond = Int64.Parse(xn.GetAttribute("Diamond"));
                data.Exp = Int64.Parse(xn.GetAttribute("Exp"));

                RankRewardDataList.Add(data);
                xn = UtilXmlSerializer.NextElement(xn.NextSibling);
                CSysLog.Instance.Write(SysLogLevel.DEBUG, string.Format("获取rewardData配置 Rank={0}, Item={1}, Coin={2}, Ticket={3}, Diamond={4}, Exp={5} ", data.Rank, data.Item, data.Coin, data.Ticket, data.Diamond, data.Exp));
            }
        }

        //名次：物品配置组ID
        public void LoadItemToMap()
        {
            ItemMap.Clear();
            for(int i = 0; i < RankRewardDataList.Count; i++)
            {
                Dictionary<int, int> list = new Dictionary<int, int>();

                string itemString = RankRewardDataList[i].Item;
                // Item text is 'id:count' pairs separated by ';'. For "1001:2;0:0;1002:5" the map
                // becomes {1001:2, 1002:5}: an id of "0" is skipped, and so is any piece without a
                // ':', such as the lone empty piece that "" produces.
                string[] itemStringValue = itemString.Split(';');
                foreach(string item in itemStringValue)
                {
                    string[] s = item.Split(':');
                    if (s[0].Equals("0")) continue;
                    if( s.Length > 1 && s[0]!= null && s[1] != null )
                        list.Add(int.Parse(s[0]), int.Parse(s[1]));
                }

                // Dictionary.Add throws when two rows share the same Rank text; the inner list.Add
                // likewise throws on a repeated item id within one row.
                ItemMap.Add(RankRewardDataList[i].Rank, list);
            }
        }

        public List<RankRewardData> GetRankRewardData()
        {
            return RankRewardDataList;
        }

        /// <summary>
        /// Matches by decimal text, so rank 3 finds "3" but not a Rank written as "03"; an unknown
        /// rank returns null rather than an empty map.
        /// </summary>
        public Dictionary<int, int> GetRankItemListByRanlk(int rank)
        {
            string r = rank.ToString();
            if(ItemMap.ContainsKey(r))
            {
                return ItemMap[r];
            }

            return null;
        }
    }
}
