/*
 * Holds one row with an int ID and unparsed Sign and Reward strings.
 */
namespace Assets.Scripts.Datas.ConfigDatas
{
    public class SignData
    {
        public int ID
        {
        	get;
        	set;
        }

        public string Sign
        {
        	get;
        	set;
        }

        public string Reward
        {
        	get;
        	set;
        }
    }
}
