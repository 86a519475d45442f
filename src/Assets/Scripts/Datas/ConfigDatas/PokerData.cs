/*
 * Links a card name to a texture name and a UV name, all stored as strings, with no separate key
 * field.
 */
namespace Assets.Scripts.Datas.ConfigDatas
{
    public class PokerData
    {
        public string UVName
        {
            get;
            set;
        }

        public string TextureName
        {
            get;
            set;
        }

        public string PokerName
        {
            get;
            set;
        }
    }
}
