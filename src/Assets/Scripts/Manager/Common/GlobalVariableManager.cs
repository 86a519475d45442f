/*
 * Holds per-gender default item ids, read through the GlobalVariableManager singleton, plus the
 * SystemSettings.xml file-name constant in ManagerConstant.
 */
using Framework;
using UnityEngine;

namespace Assets.Scripts.Manager.Common
{
    public class GlobalVariableManager : Singleton<GlobalVariableManager>
    {
        #region 全局配置值

        /// <summary>
        /// These are public mutable fields, so any caller can change the defaults at runtime.
        /// </summary>
        public int MaleDefaultHariItemId = 100003;
        public int MaleDefaultUpClothesItemId = 100001;
        public int MaleDefaultDownClothesItemId = 100002;
        public int FeMaleDefaultHariItemId = 130003;
        public int FeMaleDefaultUpClothesItemId = 130001;
        public int FeMaleDefaultDownClothesItemId = 130002;

        #endregion
    }

    public class ManagerConstant
    {
        #region 所有可用XML常量

        public const string SystemSettingsXml = "SystemSettings.xml";

        #endregion
    }
}
