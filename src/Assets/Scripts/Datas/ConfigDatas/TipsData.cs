/*
 * Pairs a tip message with its numeric Id.
 */
namespace Assets.Scripts.Datas.ConfigDatas
{
    public class TipsData
    {
        public int Id
        {
            get;
            set;
        }

        public string Message
        {
            get;
            set;
        }
    }
}
