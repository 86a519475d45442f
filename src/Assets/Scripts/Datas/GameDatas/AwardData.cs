/*
 * Describes one award: its type from the lobby task award enum, a long amount, and an item ID.
 */
namespace Assets.Scripts.Datas.GameDatas
{
    public class AwardData
    {
        public lobby.TaskAward.TaskAwardObjType AwardType
        {
            get;
            set;
        }

        public long AwardCount
        {
            get;
            set;
        }

        public int ItemId
        {
            get;
            set;
        }
    }
}
