/*
 * Holds one announcement row as two strings, its text and its ID, with no validation.
 */
namespace Assets.Scripts.Datas.ConfigDatas
{
    public class AnnouncementData
    {
        public string AnnouncementInfo
        {
            get;
            set;
        }

        public string AnnouncementID
        {
            get;
            set;
        }
    }
}
