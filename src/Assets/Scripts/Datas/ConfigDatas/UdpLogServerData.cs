/*
 * Holds a UDP log server address: the IP as text and an unsigned 16-bit port.
 */
using System;

namespace Assets.Scripts.Datas.ConfigDatas
{
    public class UdpLogServerData
    {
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
    }
}
