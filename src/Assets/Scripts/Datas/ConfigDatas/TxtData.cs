/*
 * Pairs a text string with its numeric Id, one per entry.
 */
namespace Assets.Scripts.Datas.ConfigDatas
{
    public class TxtData
    {
        public int Id
        {
            get;
            set;
        }

        public string Txt
        {
            get;
            set;
        }
    }
}
