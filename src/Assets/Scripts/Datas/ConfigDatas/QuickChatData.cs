/*
 * Describes one quick chat phrase: its text plus separate action and sound IDs for female and male
 * speakers. Callers pick the pair that matches the speaker's gender, keeping SoudIDMale as named.
 */
namespace Assets.Scripts.Datas.ConfigDatas
{
    public class QuickChatData
    {
        public int ID
        {
            get;
            set;
        }

        public string ChatInfo
        {
            get;
            set;
        }

        public int ActionIDFemale
        {
            get;
            set;
        }

        public int ActionIDMale
        {
            get;
            set;
        }

        public int SoundIDFemale
        {
            get;
            set;
        }

        public int SoudIDMale
        {
            get;
            set;
        }
    }
}
