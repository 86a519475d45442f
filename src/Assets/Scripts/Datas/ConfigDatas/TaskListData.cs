/*
 * Describes one task: an ID, a TaskType code, the task text, a numeric Goal to reach, and a Reward
 * kept as an unparsed string.
 */
namespace Assets.Scripts.Datas.ConfigDatas
{
    public class TaskListData
    {       
        public int ID
        {
            get;
            set;
        }

        public int TaskType
        {
            get;
            set;
        }

        public string TaskDetail
        {
            get;
            set;
        }

        public int Goal
        {
            get;
            set;
        }

        public string Reward
        {
            get;
            set;
        }
    }
}
