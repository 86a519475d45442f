/*
 * Keeps a role-creation row in two forms: the raw DressUp string from the table, and a DressUpList
 * of ints that the constructor creates empty.
 */
using System.Collections.Generic;
namespace Assets.Scripts.Datas.ConfigDatas
{
    public class CreateRoleDataBase
    {
        public int ID
        {
            get;
            set;
        }

        public string DressUp
        {
            get;
            set;
        }
    }

    public class CreateRoleData:CreateRoleDataBase
    {
        public CreateRoleData()
        {
            DressUpList = new List<int>();
        }

        /// <summary>
        /// The setter is private, so the list is never replaced; callers add or clear items.
        /// </summary>
        public List<int> DressUpList
        {
            get;
            private set;
        }
    }

}
