// The wearable items of the item list (ItemListData.Flag holds the wearer's EnumRoleSex).
using System.Collections.Generic;
using Assets.Scripts.Datas.ConfigDatas;
using Assets.Scripts.Manager.Common;
using Assets.Scripts.Manager.Config;
using Framework;

/// <summary>
/// LoadXml must run before lookups; until then GetById returns null and GetClothSexType returns
/// Girl for every id.
/// </summary>
public class ConfigEquipmentManager : Singleton<ConfigEquipmentManager>
{
    Dictionary<int, EquipmentData> mEquipmentMap = new Dictionary<int, EquipmentData>();

    public void LoadXml()
    {
        // Reads ConfigItemListManager's mItemDataList, so that list must already be loaded.
        LoadXml(Singleton<ConfigItemListManager>.Instance.mItemDataList);
    }

    public void LoadXml(List<ItemListData> itemList)
    {
        // Clearing first means a reload replaces the map instead of merging, and a duplicate ID
        // keeps the last row.
        mEquipmentMap.Clear();
        for (int i = 0; i < itemList.Count; i++)
        {
            EquipmentData data = new EquipmentData();
            data.Id = itemList[i].ID;
            // Flag is cast without a range check, so any integer passes through as an EnumRoleSex
            // value.
            data.EquipSex = (EnumRoleSex)itemList[i].Flag;
            data.Icon = itemList[i].Icon;
            data.WearPos = itemList[i].WearPos;
            mEquipmentMap[data.Id] = data;
        }
    }

    public EquipmentData GetById(int itemId)
    {
        EquipmentData data;
        // An unknown id leaves data null, and that null is returned.
        mEquipmentMap.TryGetValue(itemId, out data);
        return data;
    }

    public bool IsDefaultCloth(int itemId)
    {
        GlobalVariableManager g = Singleton<GlobalVariableManager>.Instance;
        // True if the id matches any of the six global defaults: hair, top or bottom, each for
        // male and female.
        return itemId == g.MaleDefaultHariItemId || itemId == g.MaleDefaultUpClothesItemId || itemId == g.MaleDefaultDownClothesItemId
            || itemId == g.FeMaleDefaultHariItemId || itemId == g.FeMaleDefaultUpClothesItemId || itemId == g.FeMaleDefaultDownClothesItemId;
    }

    public EnumRoleSex GetClothSexType(int itemId)
    {
        EquipmentData data = GetById(itemId);
        // Ids with no equipment entry count as Girl.
        return data != null ? data.EquipSex : EnumRoleSex.Girl;
    }
}
