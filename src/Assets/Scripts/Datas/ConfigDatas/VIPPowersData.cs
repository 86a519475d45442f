/*
 * Holds one row of a VIP power table: a description of the power and its value, as text, for each
 * tier from Bronze through Silver, Gold and Platinum to VIP.
 */
namespace Assets.Scripts.Datas.ConfigDatas
{
    public class VIPPowersData
    {
        public string PowerDescript
        {
            get;
            set;
        }

        public string Bronze
        {
            get;
            set;
        }

        public string Silver
        {
            get;
            set;
        }

        public string Gold
        {
            get;
            set;
        }

        public string Platinum
        {
            get;
            set;
        }

        public string VIP
        {
            get;
            set;
        }
    }
}
