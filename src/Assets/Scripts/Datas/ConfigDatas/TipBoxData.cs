/*
 * Holds one tip box message row, with a short Type and both a TipId and a TipCode int alongside
 * the Id and message text.
 */
namespace Assets.Scripts.Datas.ConfigDatas
{
    public class TipBoxData
    {
        public int Id
        {
            get;
            set;
        }

        public short Type
        {
            get;
            set;
        }

        public string Message
        {
            get;
            set;
        }

        public int TipId
        {
            get;
            set;
        }

        public int TipCode
        {
            get;
            set;
        }
    }
}
