/*
 * Keeps shop configuration in two forms: ShopItemDataBaseList holds the flat rows as read from
 * XML, with semicolon-separated text fields. mShopDataList is built from those rows by
 * GetShopList, keyed by StuffId, with prices split per validity value. Rows come from a locally
 * serialized XML file or from server-supplied XML text. The raw rows are what gets saved back to
 * the local file, and the keyed view is derived again after loading. Lookups go through GetItem.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using Assets.Scripts.Datas.ConfigDatas;
using Framework;
using Framework.OSAbstract;

namespace Assets.Scripts.Manager.Config
{
    public class ConfigShopListManager : Singleton<ConfigShopListManager>
    {
        public Dictionary<int, ShopListData> ShopDataList
        {
            get
            {
                return mShopDataList;
            }
        }

        const string LocalConfigXml = "ConfigShopListData.xml";
        public List<ShopListDataBase> ShopItemDataBaseList = new List<ShopListDataBase>();
        private Dictionary<int, ShopListData> mShopDataList = new Dictionary<int, ShopListData>();

        public ConfigShopListManager()
        {

        }

        public void LoadXml()
        {
            // When the local file gives null, mShopDataList is left as it was rather than cleared;
            // a parse error inside GetShopList propagates, since there is no catch here.
            ShopItemDataBaseList = Singleton<UtilXmlSerializer>.Instance.DeserializeFromFile<List<ShopListDataBase>>(LocalConfigXml);
            if (ShopItemDataBaseList == null)
            {
                ShopItemDataBaseList = new List<ShopListDataBase>();
            }
            else
            {
                GetShopList();
            }
        }
        /// <summary>
        /// 从服务器端无压缩的纯文本中，加载商品配置
        /// </summary>
        /// <param name="xmlText"></param>
        public void LoadServerXmlWithText(string xmlText)
        {
            // Nothing is saved for rollback: on an exception the fields keep whatever GetXmlList
            // and GetShopList had already assigned.
            try
            {
                XmlDocument xd = new XmlDocument();
                xd.XmlResolver = null;
                xd.LoadXml(xmlText);
                GetXmlList(xd);
                GetShopList();
                // Written after GetShopList, so text whose prices fail to parse is not persisted.
                Singleton<UtilXmlSerializer>.Instance.SerializerXmlToFile(LocalConfigXml, ShopItemDataBaseList);
            }
            catch (Exception ex)
            {
                CSysLog.Instance.Write(SysLogLevel.ERR, string.Format("加载服务器商品shoplist配置xmlText=[{0}]出错! err={1}", xmlText, ex.ToString()));
            }
        }

        private void GetXmlList(XmlDocument xmlDoc)
        {
            ShopItemDataBaseList = new List<ShopListDataBase>();

            XmlElement rootNode = xmlDoc.DocumentElement;

            XmlElement xn = UtilXmlSerializer.NextElement(rootNode.FirstChild);
            while (xn != null)
            {
                ShopListDataBase data = new ShopListDataBase();
                data.ShopItemId = int.Parse(xn.GetAttribute("ShopItemId"));
                data.Validity = xn.GetAttribute("Validity");
                data.StuffId = int.Parse(xn.GetAttribute("StuffId"));
                data.CoinType = short.Parse(xn.GetAttribute("CoinType"));
                data.CoinCount = xn.GetAttribute("CoinCount");
                data.GetGold = xn.GetAttribute("GetGold");
                data.SellingTime = xn.GetAttribute("SellingTime");

                ShopItemDataBaseList.Add(data);
                xn = UtilXmlSerializer.NextElement(xn.NextSibling);
                CSysLog.Instance.Write(SysLogLevel.DEBUG, string.Format("获取shoplist配置 ShopItemId={0}, StuffId={1}, SellingTime={2}", data.ShopItemId, data.StuffId, data.SellingTime));
            }
        }

        private void GetShopList()
        {
            mShopDataList.Clear();
            for (int i = 0; i < ShopItemDataBaseList.Count; i++)
            {
                ShopListData data = new ShopListData();
                data.ShopItemId = ShopItemDataBaseList[i].ShopItemId;
                data.StuffId = ShopItemDataBaseList[i].StuffId;
                data.CoinType = ShopItemDataBaseList[i].CoinType;
                data.SellingTime = ShopItemDataBaseList[i].SellingTime;

                string strCoinCount = ShopItemDataBaseList[i].CoinCount;
                string strGold = ShopItemDataBaseList[i].GetGold;
                string strValidity = ShopItemDataBaseList[i].Validity;

                // Validity decides how many price slots a row has; CoinCount and GetGold must have
                // at least as many ';' pieces, and any extra pieces are ignored.
                string[] strValiditys = strValidity.Split(';');
                int iValidityCount = strValiditys.Length;

                string[] arrCountStr = strCoinCount.Split(';');
                if (arrCountStr.Length < iValidityCount)
                {
                    CSysLog.Instance.Write(SysLogLevel.ERR, string.Format("获取ShopList配置失败 ShopId={0}, CoinCount字段个数不正确[{1}]", data.ShopItemId, arrCountStr.Length));
                    // The bad row is logged and left out of mShopDataList, while the remaining
                    // rows still load.
                    continue;
                }
                string[] arrGoldStr = strGold.Split(';');
                if (arrGoldStr.Length < iValidityCount)
                {
                    CSysLog.Instance.Write(SysLogLevel.ERR, string.Format("获取ShopList配置失败 ShopId={0}, GetGold字段个数不正确[{1}]", data.ShopItemId, arrGoldStr.Length));
                    continue;
                }
                // Example: Validity "1;7", CoinCount "100;600" and GetGold "0;50" give ShopPrices
                // {1: 100 coins and 0 gold, 7: 600 coins and 50 gold}, Validitys [1, 7] and
                // DefaultCoinCount "100". A repeated validity value throws in ShopPrices.Add.
                for (int index = 0; index < iValidityCount; index++)
                {
                    ShopItem items = new ShopItem();
                    items.CoinCount = int.Parse(arrCountStr[index]);
                    items.GetGold = int.Parse(arrGoldStr[index]);
                    data.ShopPrices.Add(short.Parse(strValiditys[index]), items);
                    data.Validitys.Add(short.Parse(strValiditys[index]));
                }

                // Always the first CoinCount piece, whatever the Validity order.
                data.DefaultCoinCount = arrCountStr[0];
                // Keyed by StuffId, not ShopItemId, so GetItem expects a stuff id; two rows with
                // the same StuffId make Add throw.
                mShopDataList.Add(data.StuffId, data);
            }
        }

        public ShopListData GetItem(int itemid)
        {
            if (ShopDataList.ContainsKey(itemid))
            {
                return ShopDataList[itemid];
            }
            return null;
        }
    }
}
