/*
 * Holds one custom room option row, with blinds and chip limits stored as strings that callers
 * must parse before comparing amounts.
 */
namespace Assets.Scripts.Datas.ConfigDatas
{
    public class CustomRoomData
    {
        public string ID
        {
            get;
            set;
        }

        public string Blinds
        {
            get;
            set;
        }

        public string MaxChips
        {
            get;
            set;
        }

        public string MinChips
        {
            get;
            set;
        }
    }
}
