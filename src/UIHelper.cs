/*
 * Static UI helpers. One makes prefab copies under a parent with a reset local transform, one
 * compares an amount with the player's coin balance, and one formats a second count.
 */
using UnityEngine;
using Framework;
using Assets.Scripts.Scenes.Common;

/// <summary>
/// UI助手
/// </summary>
public class UIHelper
{
    /// <summary>
    /// 生成对象到父容器上面
    /// </summary>
    /// <param name="parent">父容器</param>
    /// <param name="clone">克隆对象</param>
    /// <param name="num">生成对象数量</param>
    public static GameObject GenerateObjToParent(Transform parent, GameObject clone, int num = 1)
    {
        // Creates num copies and returns the last one, so num = 3 returns the third copy; when num
        // is 0 or less it returns null.
        GameObject obj = null;
        for (int i = 0; i < num; i++)
        {
            obj = GameObject.Instantiate(clone) as GameObject;
            obj.transform.parent = parent;
            // Setting parent keeps the world position, so the local transform is reset afterwards.
            // Each copy sits at the parent's origin with unit scale, and SetActive(true) makes
            // copies of inactive templates visible.
            obj.transform.localPosition = Vector3.zero;
            obj.transform.localEulerAngles = Vector3.zero;
            obj.transform.localScale = Vector3.one;
            obj.SetActive(true);
        }
        return obj;
    }

    /// <summary>
    /// 玩家当前金币是否大于等于 传入值
    /// </summary>
    /// <param name="gold"></param>
    /// <returns></returns>
    public static bool ISGoldEnough(int gold)
    {
        // Uses >=, so a balance exactly equal to gold counts as enough; a coin balance of 100 with
        // gold 100 returns true.
        if (PlayerInfoManager.Instance.UserInfo.currencydata.coin >= gold)
            return true;
        else
            return false;
    }
    /// <summary>
    /// 将秒格式化为标准时间格式
    /// </summary>
    /// <param name="seconds"></param>
    /// <returns></returns>
    public static string FormatSecond(float seconds)
    {
        // The float is truncated to whole seconds before the division, so 125.9 gives min 2 and
        // second 5.
        int min = (int)seconds / 60;
        int second = (int)seconds % 60;
        string minStr = "";
        if (min < 10)
        {
            minStr = "0" + min;
        }
        else
        {
            minStr = min + "";
        }
        string secondStr = second + "";
        // The result is the seconds within the minute as unpadded text, so 125 gives "5".
        return secondStr;
    }
    /// <summary>
    /// 设置玩家信息文本
    /// </summary>
    public static PlayerUIInfo SetPlayerInfo(UILabel level, UILabel name, UILabel gold, bool refreshVip = false)
    {
        return null;
    }

    public class PlayerUIInfo
    {

    }
}
