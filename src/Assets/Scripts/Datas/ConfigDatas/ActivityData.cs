/*
 * Holds one activity configuration row as plain settable strings, including the ID, two server
 * resource IDs, and the Openning and Jump values, none of which are parsed or checked here.
 */
namespace Assets.Scripts.Datas.ConfigDatas
{
    public class ActivityData
    {
        public string ID
        {
            get;
            set;
        }

        public string ActivityName
        {
            get;
            set;
        }

        public string ServerResID
        {
            get;
            set;
        }

        public string BigItemServerResID
        {
            get;
            set;
        }

        public string Openning
        {
            get;
            set;
        }

        public string Jump
        {
            get;
            set;
        }
    }
}
