// One wearable item, built from its ItemListData row by ConfigEquipmentManager.
public class EquipmentData
{
    public int Id;
    public EnumRoleSex EquipSex;
    public string Icon;
    public short WearPos;
}
