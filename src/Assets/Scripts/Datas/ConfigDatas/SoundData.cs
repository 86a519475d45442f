/*
 * Maps a numeric sound Id to its resource name.
 */
namespace Assets.Scripts.Datas.ConfigDatas
{
    public class SoundData
    {
        public int Id
        {
            get;
            set;
        }

        public string ResName
        {
            get;
            set;
        }
    }
}
