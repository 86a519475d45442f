/*
 * Holds a version name and a VersionInt value, both kept as unparsed strings.
 */
namespace Assets.Scripts.Datas.ConfigDatas
{
    public class VersionInfo
    {
        public string VersionName
        {
            get;
            set;
        }

        public string VersionInt
        {
            get;
            set;
        }
    }
}
