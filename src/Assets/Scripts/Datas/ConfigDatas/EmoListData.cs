/*
 * Describes one emote entry with a numeric ID and Type, a name, an icon, three action IDs and an
 * effect. Action1 to Action3 are separate ints, and each defaults to 0 when left unset.
 */
namespace Assets.Scripts.Datas.ConfigDatas
{
    public class EmoListData
    {
        public int ID
        {
        	get;
        	set;
        }

        public int Type
        {
        	get;
        	set;
        }

        public string Name
        {
        	get;
        	set;
        }

        public string Icon
        {
        	get;
        	set;
        }

        public int Action1
        {
        	get;
        	set;
        }

        public int Action2
        {
            get;
            set;
        }

        public int Action3
        {
            get;
            set;
        }

        public string Effect
        {
            get;
            set;
        }
    }
}
