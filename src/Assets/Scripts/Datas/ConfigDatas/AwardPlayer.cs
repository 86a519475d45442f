/*
 * Stores one award entry as three unvalidated public string fields.
 */
namespace Assets.Scripts.Datas.ConfigDatas
{
    public class AwardPlayer
    {
        public string ID;
        public string Issue;
        public string PlayerName;
    }
}
