/*
 * Reads the device's hardware address through AndroidManager and substitutes a fixed placeholder
 * string when it reports none.
 */
using Assets.Scripts.Manager.Android;

namespace Framework
{
    public class UtilGetSystemInfo
    {
        /// <summary>
        /// 获取机器mac地址
        /// </summary>
        /// <returns></returns>
        public static string GetMacAddress()
        {
            string macAddress = null;

            macAddress = AndroidManager.Instance.GetAndroidMacAddress();

            // Only null triggers the fallback, so an empty string is returned as it is.
            if (macAddress == null)
            {
                macAddress = "testaddres";
            }

            return macAddress;
        }
    }
}
