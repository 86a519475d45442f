/*
 * Holds one recharge option row with an ID, a diamond amount, an RMB price and a TYPE, every
 * column kept as a string for callers to parse.
 */
namespace Assets.Scripts.Datas.ConfigDatas
{
    public class RechargeData
    {
        public string ID
        {
            get;
            set;
        }

        public string Diamonds
        {
            get;
            set;
        }

        public string RMB
        {
            get;
            set;
        }

        public string TYPE
        {
            get;
            set;
        }
    }
}
