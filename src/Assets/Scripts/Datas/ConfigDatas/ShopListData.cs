/*
 * Describes a shop entry in two layers. ShopListDataBase keeps the raw table columns, with
 * CoinCount, GetGold and Validity as strings. ShopListData adds a dictionary of ShopItem prices
 * keyed by a short and a list of short validity values, and its constructor creates both empty.
 * Each ShopItem holds the numeric CoinCount and GetGold for one price.
 */
using System.Collections.Generic;

namespace Assets.Scripts.Datas.ConfigDatas
{
    public class ShopItem
    {
        public int CoinCount
        {
            get;
            set;
        }

        public int GetGold
        {
            get;
            set;
        }
    }

    public class ShopListDataBase
    {
        public int ShopItemId
        {
            get;
            set;
        }

        public string Validity
        {
            get;
            set;
        }

        public int StuffId
        {
            get;
            set;
        }

        public short CoinType
        {
            get;
            set;
        }

        public string CoinCount
        {
            get;
            set;
        }

        public string GetGold
        {
            get;
            set;
        }
        public string SellingTime
        {
            get;
            set;
        }
    }

    public class ShopListData : ShopListDataBase
    {
        public ShopListData()
        {
            ShopPrices = new Dictionary<short, ShopItem>();
            Validitys = new List<short>();
        }

        /// <summary>
        /// Both setters are private, so after construction these collections are never null and
        /// never replaced; callers only fill them.
        /// </summary>
        public Dictionary<short, ShopItem> ShopPrices
        {
            get;
            private set;
        }

        public List<short> Validitys
        {
            get;
            private set;
        }

        public string DefaultCoinCount
        {
            get;
            set;
        }
    }
}
