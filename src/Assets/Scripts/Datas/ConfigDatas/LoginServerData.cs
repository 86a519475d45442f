/*
 * Describes one login server entry: a numeric Id, a name, an IP as text and an unsigned 16-bit
 * port, so ports range from 0 to 65535. Valid and Default are stored as ints, not bools.
 */
using System;

namespace Assets.Scripts.Datas.ConfigDatas
{
    public class LoginServerData
    {
        public int Id
        {
            get;
            set;
        }

        public string Name
        {
            get;
            set;
        }

        public string IP
        {
            get;
            set;
        }

        public UInt16 Port
        {
            get;
            set;
        }

        public int Valid
        {
            get;
            set;
        }

        public int Default
        {
            get;
            set;
        }
    }
}
