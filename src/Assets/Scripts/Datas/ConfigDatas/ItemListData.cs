/*
 * Holds one item definition row: the ID, resource and icon names, server resource IDs, a display
 * name and a description. It also holds small numeric codes for type, subtype, flag, wear position
 * and direction, and VIP level. These codes are shorts, so values above 32767 cannot be stored,
 * while Validity stays an unparsed string.
 */
namespace Assets.Scripts.Datas.ConfigDatas
{
    public class ItemListData
    {
        public int ID
        {
            get;
            set;
        }

        public string ResName
        {
            get;
            set;
        }

        public string Icon
        {
            get;
            set;
        }

        public string MeshServerResID
        {
            get;
            set;
        }

        public string AtalsServerResID
        {
            get;
            set;
        }

        public string ItemName
        {
            get;
            set;
        }

        public short Type
        {
            get;
            set;
        }

        public short SubType
        {
            get;
            set;
        }

        public string Validity
        {
            get;
            set;
        }

        public short Flag
        {
            get;
            set;
        }

        public short WearPos
        {
            get;
            set;
        }

        public short WearPosDirection
        {
            get;
            set;
        }

        public short VipLevel
        {
            get;
            set;
        }

        public string Description
        {
            get;
            set;
        }
    }
}
