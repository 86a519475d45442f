/*
 * Maps an action ID to an action name and a float PlayTime, one row per action.
 */
namespace Assets.Scripts.Datas.ConfigDatas
{
    public class PlayerActionData
    {
        public int ID
        {
            get;
            set;
        }

        public string ActionName
        {
            get;
            set;
        }

        public float PlayTime
        {
            get;
            set;
        }
    }
}
