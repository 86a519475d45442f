namespace Assets.Scripts.Scenes.Main.PopWidget.Shop
{
    // SubType of the shop's clothes messages (ShopNotifySystem)
    public enum ClothesMsgSubType
    {
        SET_SELECT_STATUS = 1,
        UNSELECT_ALL = 2,
    }
}
