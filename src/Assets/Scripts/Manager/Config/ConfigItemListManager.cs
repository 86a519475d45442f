/*
 * Holds the item configuration as a list plus an ID-keyed map. The data is loaded either from a
 * locally cached XML file or from XML text sent by the server, and server data is then written
 * back to that same file. Both load paths rebuild the map from the list and pass the list to
 * ConfigEquipmentManager, so the list, the map and the equipment data stay in step. Lookups by
 * item ID drive atlas selection by AtalsServerResID, prop usage mode by Type and SubType, and a
 * GameObject cache in ItemGoMap that is filled from the asset bundle manager or lazily from
 * Resources.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml;
using Assets.Scripts.Datas.ConfigDatas;
using Framework;
using Framework.OSAbstract;
using Framework.Unity;
namespace Assets.Scripts.Manager.Config
{
    public class ConfigItemListManager :Singleton<ConfigItemListManager>
    {
        private const string LocalConfigXml = "ConfigItemListData.xml";

        /// <summary>
        /// The list is the source data; mItemDataMap is derived from it by LoadDataToMap and must
        /// be rebuilt whenever the list is replaced.
        /// </summary>
        public List<ItemListData> mItemDataList = new List<ItemListData>();

        /// <summary>
        /// Filled only by LoadDataToMap, which keeps the first entry for each ID.
        /// </summary>
        public Dictionary<int, ItemListData> mItemDataMap = new Dictionary<int, ItemListData>(); 

        public Dictionary<string, UIAtlas> GlobalShopUIAtals = new Dictionary<string, UIAtlas>();

        /// <summary>
        /// Maps item ID to a model GameObject; GetItemGameObjectById may store null here, and a
        /// null entry is treated as a miss on the next lookup.
        /// </summary>
        public Dictionary<int, GameObject> ItemGoMap = new Dictionary<int, GameObject>();


        public void LoadXml()
        {
            // A null result, such as when no cache file exists yet, becomes an empty list; the map
            // and equipment data are then left as they were.
            mItemDataList = Singleton<UtilXmlSerializer>.Instance.DeserializeFromFile<List<ItemListData>>(LocalConfigXml);
            if (null == mItemDataList)
            {
                mItemDataList = new List<ItemListData>();
            }
            else
            {
                LoadDataToMap();
                Singleton<ConfigEquipmentManager>.Instance.LoadXml(mItemDataList);
            }
        }

        public void LoadServerXmlWithText(string xmlText)
        {
            // GetXmlList assigns a fresh list to mItemDataList before parsing finishes, so the old
            // reference is kept to put back if anything below throws.
            List<ItemListData> oldList = mItemDataList;
            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                // With no resolver, the parser does not fetch external DTDs or entities named in
                // the server text.
                xmlDoc.XmlResolver = null;
                xmlDoc.LoadXml(xmlText);
                GetXmlList(xmlDoc);
                Singleton<ConfigEquipmentManager>.Instance.LoadXml(mItemDataList);
                LoadDataToMap();
                // Saving after a successful parse makes the next LoadXml start from this server
                // data.
                Singleton<UtilXmlSerializer>.Instance.SerializerXmlToFile<List<ItemListData>>(LocalConfigXml, mItemDataList);
            }
            catch (System.Exception ex)
            {
                mItemDataList = oldList;
                Singleton<CSysLog>.Instance.Write(SysLogLevel.ERR, string.Format("加载服务器itemlist配置xmlText=[{0}]出错! err={1}", xmlText, ex.ToString()));
            }
        }

        void GetXmlList(XmlDocument xmlDoc)
        {
            mItemDataList = new List<ItemListData>();
            // Walks the root's child elements through NextElement until it returns null;
            // GetAttribute gives an empty string for a missing attribute, so a missing or
            // non-numeric ID, Type, SubType, Flag, WearPos, WearPosDirection or VipLevel makes
            // Parse throw and aborts the whole load into the caller's catch.
            XmlElement root = UtilXmlSerializer.NextElement(xmlDoc.DocumentElement.FirstChild);
            while (root != null)
            {
                ItemListData data = new ItemListData();
                data.ID = int.Parse(root.GetAttribute("ID"));
                data.MeshServerResID = root.GetAttribute("MeshServerResID");
                data.AtalsServerResID = root.GetAttribute("AtalsServerResID");
                data.Icon = root.GetAttribute("Icon");
                data.ItemName = root.GetAttribute("ItemName");
                data.Type = short.Parse(root.GetAttribute("Type"));
                data.SubType = short.Parse(root.GetAttribute("SubType"));
                data.Validity = root.GetAttribute("Validity");
                data.Flag = short.Parse(root.GetAttribute("Flag"));
                data.WearPos = short.Parse(root.GetAttribute("WearPos"));
                data.WearPosDirection = short.Parse(root.GetAttribute("WearPosDirection"));
                data.VipLevel = short.Parse(root.GetAttribute("VipLevel"));
                data.Description = root.GetAttribute("Description");
                mItemDataList.Add(data);
                root = UtilXmlSerializer.NextElement(root.NextSibling);
                Singleton<CSysLog>.Instance.Write(SysLogLevel.DEBUG, string.Format("获取ItemList配置 ID={0}, Description={1}, MeshServerResID={2}",
                    data.ID, data.Description, data.MeshServerResID));
            }
        }

        /// <summary>
        /// Only a non-null object from the asset bundle manager is stored, either added or
        /// overwriting an existing entry for the same ID; a null result leaves any earlier entry in
        /// place.
        /// </summary>
        public void LoadItemGoToMap(ItemListData itemData)
        {
            GameObject go = MonoSingletonAsGameObject<AssetBundleManager>.Instance.GetGameObjectDataByID(itemData.MeshServerResID);
            if (null != go)
            {
                if (!ItemGoMap.ContainsKey(itemData.ID))
                {
                    ItemGoMap.Add(itemData.ID, go);
                }
                else
                {
                    ItemGoMap[itemData.ID] = go;
                }
            }
        }

        void LoadDataToMap()
        {
            // Clearing first drops IDs that are no longer in the list. With list IDs 5, 7, 5, the
            // map gets 5 and 7 from the first two entries, and the second 5 is only logged.
            mItemDataMap.Clear();
            for (int i = 0; i < mItemDataList.Count; i++)
            {
                if (mItemDataMap.ContainsKey(mItemDataList[i].ID))
                {
                    Singleton<CSysLog>.Instance.Write(SysLogLevel.ERR, string.Format("已经存在ID={0}的itemData", mItemDataList[i].ID));
                }
                else
                {
                    mItemDataMap.Add(mItemDataList[i].ID, mItemDataList[i]);
                }
            }
        }

        /// <summary>
        /// Returns null for an unknown ID; callers below depend on that.
        /// </summary>
        public ItemListData GetItem(int itemid)
        {
            if (mItemDataMap.ContainsKey(itemid))
                return mItemDataMap[itemid];
            return null;
        }

        public UIAtlas GetUIAtlasById(int itemid)
        {
            UIAtlas t = null;
            GameObject go = null;
            ItemListData itemdata = GetItem(itemid);
            if (null == itemdata)
            {
                return t;
            }
            // Only these two AtalsServerResID values select an atlas prefab; any other value, an
            // unknown item, or a prefab without a UIAtlas component gives null.
            if (itemdata.AtalsServerResID == "400001")
            {
                go = Resources.Load("Item/iconatlas") as GameObject;
            }
            else if (itemdata.AtalsServerResID == "400002")
            {
                go = Resources.Load("Item/propatlas") as GameObject;
            }

            if (null == go)
            {
                return t;
            }
            t = go.transform.GetComponent<UIAtlas>();
            return t;
        }

        public GameObject GetItemGameObjectById(int itemid)
        {
            GameObject go = null;
            // A cached object is returned directly; a missing key or a cached null falls through
            // to loading from Resources.
            if (ItemGoMap.ContainsKey(itemid))
            {
                go = ItemGoMap[itemid];
            }
            if (null == go)
            {
                ItemListData itemdata = GetItem(itemid);
                // Regex.Replace swaps every lowercase "i" in Icon for "m". For example, Icon
                // "icon01" becomes "mcon01", which is loaded from "Item/mcon01". The result is
                // cached even when it is null, so a later call tries the load again.
                string tmp = System.Text.RegularExpressions.Regex.Replace(itemdata.Icon, "i", "m");

                var path = "Item/" + tmp;
                go = Resources.Load(path) as GameObject;
                ItemGoMap[itemdata.ID] = go;
            }
            return go;
        }

        public EnumPropsUsingMode GetPropsUsingMode(ItemListData itemData)
        {
            // Type 1 is checked before SubType, so such items return None whatever their subtype.
            if (itemData.Type == 1)
            {
                return EnumPropsUsingMode.None;
            }
            // The default covers any subtype not listed below. For example, Diamond gives
            // DirectUsing, while Pet or an unlisted subtype gives SavingInBag.
            EnumPropsUsingMode usingMode = EnumPropsUsingMode.SavingInBag;

            switch ((EnumPropsSubType)itemData.SubType)
            {
                case EnumPropsSubType.Cold:
                    {
                        usingMode = EnumPropsUsingMode.DirectUsing;
                    } break;
                case EnumPropsSubType.Diamond:
                    {
                        usingMode = EnumPropsUsingMode.DirectUsing;
                    } break;
                case EnumPropsSubType.GiftCertificate:
                    {
                        usingMode = EnumPropsUsingMode.DirectUsing;
                    } break;
                case EnumPropsSubType.Experience:
                    {
                        usingMode = EnumPropsUsingMode.DirectUsing;
                    } break;
                case EnumPropsSubType.BUFF:
                    {
                        usingMode = EnumPropsUsingMode.SavingInBag;
                    } break;
                case EnumPropsSubType.Pet:
                    {
                        usingMode = EnumPropsUsingMode.SavingInBag;
                    } break;
                case EnumPropsSubType.Special:
                    {
                        usingMode = EnumPropsUsingMode.SavingInBag;
                    } break;
                case EnumPropsSubType.GiftBag:
                    {
                        usingMode = EnumPropsUsingMode.SavingInBag;
                    } break;
            }
            return usingMode;
        }

    }
}
