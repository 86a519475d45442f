/*
 * Holds one advertisement configuration row, an ID, a server resource ID and a description, all
 * kept as unparsed strings.
 */
namespace Assets.Scripts.Datas.ConfigDatas
{
    public class AdvertisementData
    {
        public string ID
        {
            get;
            set;
        }

        public string ServerResID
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
