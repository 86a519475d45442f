/*
 * Lists the rewards for one rank entry: Rank and Item as text, plus numeric Coin, Ticket, Diamond
 * and Exp amounts. Ticket is an int, while the other amounts are longs.
 */
namespace Assets.Scripts.Datas.ConfigDatas
{
    public class RankRewardData
    {
        public string Rank
        {
            get;
            set;
        }

        public string Item
        {
            get;
            set;
        }

        public long Coin
        {
            get;
            set;
        }

        public int Ticket
        {
            get;
            set;
        }

        public long Diamond
        {
            get;
            set;
        }

        public long Exp
        {
            get;
            set;
        }
    }
}
