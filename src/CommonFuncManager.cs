/*
 * Gathers unrelated helpers on one singleton: coin amounts shortened per language, localized names
 * for actions, hands and rooms from ConfigTxtManager, role model creation dressed from the
 * equipment config, award string parsing and assembly of login requests. On the login path,
 * GetLoginCert chains EncodeMD5, RC4EncryptEx and EncodeBase64, while GetLoginEnvironment gathers
 * language, channel and device data. Its own state is just two independent ID counters. Everything
 * else is read from other singletons at call time, so those (for example GameInfoManager's room
 * info) must already be filled when the related helper runs.
 */
using System.Collections.Generic;
using UnityEngine;
using Framework;
using lobby;
using Assets.Scripts.Manager;
using common;
using System;
using System.Text;
using System.Security.Cryptography;
using Assets.Scripts.Manager.Common;
using Assets.Scripts.Scenes.Animation;
using Assets.Scripts.Datas.GameDatas;
using LitJson;
using System.Text.RegularExpressions;
using Assets.Scripts.Manager.Config;
using Framework.OSAbstract;
using table;
using Assets.Scripts.Network.Cmd.Facade;
using Assets.Scripts.Datas;
using game;
using Assets.Scripts.Manager.Android;
public class CommonFuncManager : Singleton<CommonFuncManager>
{
    /// <summary>
    /// Counter for GetNewID, independent of GlobalUseID.
    /// </summary>
    public int NewId=1;
    /// <summary>
    /// Counter for GenerateGlobalID; the two sequences are separate and can produce the same
    /// values.
    /// </summary>
    private int GlobalUseID = 1;

    /// <summary>
    /// Only the exact name "English" takes the k/m path; every other language value goes to the
    /// Chinese formatter.
    /// </summary>
    public string GetSimpleCoinString(long coinNum)
    {
        if (Localization.language == "English")
        {
            return GetEnglishCoinString(coinNum);
        }
        else
        {
            return GetChineseCoinString(coinNum);
        }
    }

    private string GetChineseCoinString(long coinNum)
    {
        // Languages other than Chinese and Traditional leave the unit empty, so for example 50000
        // comes out as just the number 5 with no unit.
        string wan = string.Empty;
        switch (Localization.language)
        {
            case "Chinese":
                wan = "万";
                break;
            case "Traditional":
                wan = "萬";
                break;
        }

        decimal coin = Convert.ToDecimal(coinNum);
        // First tier divides by ten million: 25,000,000 gives 2.5, which has a fraction, is cut to
        // 2.50 and returned as 2.50 followed by 千 and the unit.
        decimal temp = coin / 10000000;
        decimal NumLeft = temp % 1;
        if (temp >= 1)
        {
            if (NumLeft > 0)
            {
 
                // Truncates rather than rounds: 12,349,999 gives 1.2349999, which becomes 1.23,
                // not 1.24.
                temp = CutDecimalWithN(temp, 2);
                return temp.ToString("#0.00") + "千" + wan;
            }
            else
            {
                // Exact multiples skip the two-decimal format, so 30,000,000 gives 3 followed by 千
                // and the unit.
                return temp.ToString() + "千" + wan;
 
            }
        }
        // Second tier, ten thousand: 123,456 gives 12.3456, cut to 12.34 and followed by the unit
        // alone.
        temp = coin / 10000;
        if (temp >= 1)
        {
            NumLeft = temp % 1;
            if (NumLeft > 0)
            {
                temp = CutDecimalWithN(temp, 2);
                return temp.ToString("#0.00") + wan;
            }
            else
            {
                return temp.ToString() + wan;
            }


        }

        // Below 10,000, and for zero or any negative amount (both tier tests need a quotient of at
        // least 1), the number is returned unshortened; for example -5,000,000 stays as is.
        return (coinNum.ToString(""));


    }

    private string GetEnglishCoinString(long coinNum)
    {
        decimal coin = Convert.ToDecimal(coinNum);
        // Same two-tier scheme with one million (m) and one thousand (k): 1,500,000 gives 1.50m,
        // 2,345 gives 2.34k because digits are cut, and 999 or any negative amount stays raw.
        decimal temp = coin / 1000000;
        decimal NumLeft = temp % 1;
        if (temp >= 1)
        {
            if (NumLeft > 0)
            {
                temp = CutDecimalWithN(temp, 2);
                return temp.ToString("#0.00") + "m";
            }
            else
            {
                return temp.ToString() + "m";
            }
        }
        temp = coin / 1000;
        if (temp >= 1)
        {
            NumLeft = temp % 1;
            if (NumLeft > 0)
            {
                temp = CutDecimalWithN(temp, 2);
                return temp.ToString("#0.00") + "k";
            }
            else
            {
                return temp.ToString() + "k";
            }
        }

        return coinNum.ToString("");
    }

    /// <summary>
    /// 从一个数字中截取指定小数点后的数字
    /// </summary>
    /// <param name="d">源数据</param>
    /// <param name="n">要保留的位数</param>
    /// <returns>截取后的数据</returns>
    private decimal CutDecimalWithN(decimal d, int n)
    {
        // Works on the text form: finds the decimal point and cuts the string n digits after it,
        // so extra digits are dropped without rounding.
        string str = d.ToString();
        int pos = str.IndexOf(".");
        if (pos == -1)//不没找到 
        {
            // A whole number has no point; F formatting pads it to n decimals, e.g. 3 with n=2
            // becomes 3.00, and decimal.Parse keeps those two decimals.
            str = string.Format("{0:F" + n + "}", d);
        }
        else
        {
            // Fewer than n digits after the point are padded the same way, e.g. 2.5 becomes 2.50;
            // this branch only ever sees shorter fractions, so F never rounds here.
            if (str.Length < (pos + n + 1))
            {
                str = string.Format("{0:F" + n + "}", d);
            }
            else
            {
                int index = pos;
                // With n = 0 the cut stops at the point, keeping only the integer part; otherwise
                // the point plus n digits are kept, e.g. 12.3456 with n=2 keeps its first 5
                // characters, 12.34.
                if (n != 0)
                {
                    index = pos + n + 1;
                }
                str = str.Substring(0, index);
            }
        }
        return decimal.Parse(str);
    }

    /// <summary>
    /// 检测SeatID是否有效
    /// </summary>
    /// <param name="seatID"></param>
    /// <returns></returns>
    public bool CheckSeatIDEffective(int seatID)
    {
        // Valid seats are 0 through 5; negative values and 6 or above fail.
        return seatID >= 0 && seatID < 6;
    }

    /// <summary>
    /// 通过动作类型获取到对应的字符串
    /// </summary>
    /// <param name="actionType"></param>
    /// <returns></returns>
    public string GetStrByActionType(PlayerActionType actionType)
    {
        // Action types not matched below return this empty string.
        string actiontypestr = string.Empty;
        if (actionType == PlayerActionType.PlayerAction_Fold)
        {
            actiontypestr = ConfigTxtManager.Instance.getTxtById(26);// "弃牌";
        }
        else if (actionType == PlayerActionType.PlayerAction_Check)
        {
            actiontypestr = ConfigTxtManager.Instance.getTxtById(27);//"过牌";
        }
        else if (actionType == PlayerActionType.PlayerAction_Call)
        {
            actiontypestr = ConfigTxtManager.Instance.getTxtById(28);//"跟注";
        }
        else if (actionType == PlayerActionType.PlayerAction_Raise)
        {
            actiontypestr = ConfigTxtManager.Instance.getTxtById(29);// "加注";
        }
        else if (actionType == PlayerActionType.PlayerAction_AllIn)
        {
            // A fixed literal rather than a text-table entry, so it reads the same in every
            // language.
            actiontypestr = "All In";
        }
        return actiontypestr;
    }

    /// <summary>
    /// 生成全局ID
    /// </summary>
    /// <returns></returns>
    public int GenerateGlobalID()
    {
        // Incremented before returning, so the first call yields 2; on reaching int.MaxValue it
        // resets to 1, so MaxValue itself is never returned and the call after MaxValue-1 yields
        // 1.
        GlobalUseID++;
        if (GlobalUseID == int.MaxValue)
        {
            GlobalUseID = 1;
        }
        return GlobalUseID;
    }

    /// <summary>
    /// 生成玩家角色模型
    /// </summary>
    /// <param name="parent"></param>
    /// <param name="imageData"></param>
    /// <returns></returns>
    public GameObject CreateNewRole(Transform parent, UserInfo.ImageData imageData, AnimationType animationType = AnimationType.ANIMAITON_SHOW)
    {
        string path=string.Empty;
        // These statics are set before Instantiate, so any component on the new prefab that reads
        // them while being created sees this role's animation type and sex.
        RoleAnimationControler.NextRoleActionType = animationType;
        EnumRoleSex EnumrRoleSex = EnumRoleSex.Girl;

        // Any modeltype other than the Boy value, including unexpected ones, falls back to the
        // Girl prefab.
        if (imageData.modeltype == (int)EnumRoleSex.Boy)
        {
            path = "Prefab/Role/Boy";
            RoleAnimationControler.NextRoleSex = RoleSex.SEX_MAN;
            EnumrRoleSex = EnumRoleSex.Boy;
        }
        else
        {
            path = "Prefab/Role/Girl";
            RoleAnimationControler.NextRoleSex = RoleSex.SEX_WOMAN;
            EnumrRoleSex = EnumRoleSex.Girl;
        }

        // Both prefabs must exist at these Resources paths, since the result is instantiated and
        // used without a check.
        UnityEngine.Object objPrefab = Resources.Load(path);
        GameObject objRoleParent = UnityEngine.Object.Instantiate(objPrefab) as GameObject;
        objRoleParent.name = "role";
        // After parenting, the local transform is reset so the model sits at the parent's origin
        // with unit scale and no rotation, wherever the prefab was saved.
        objRoleParent.transform.parent = parent;
        objRoleParent.transform.localPosition = Vector3.zero;
        objRoleParent.transform.localScale = Vector3.one;
        objRoleParent.transform.localEulerAngles = Vector3.zero;

        // The prefab root must carry RoleEquipment, because the loop below calls it directly.
        RoleEquipment equipment = objRoleParent.transform.GetComponent<RoleEquipment>();
        for (int i = 0; i < imageData.wearitems.Count; i++)
        {
            // Each worn item is looked up in the equipment config, and its configured WearPos
            // decides where it attaches; unknown ids are logged and skipped so the remaining items
            // are still applied.
            EquipmentData WearEquipmentData = ConfigEquipmentManager.Instance.GetById(imageData.wearitems[i].itemid);
            if (WearEquipmentData != null)
            {
                equipment.ChangeEquipment(EnumrRoleSex, (EnumWearPosition)WearEquipmentData.WearPos, WearEquipmentData);
            }
            else
            {
                CSysLog.Instance.Write(SysLogLevel.ERR, string.Format("没有找到itemID为[{0}]的装备",imageData.wearitems[i].itemid));
            }
        }

        return objRoleParent;
    }
  
  
    /// <summary>
    /// 给定性别、位置，获取指定GoodsPos对应的默认穿戴的装备
    /// </summary>
    /// <param name="pos"></param>
    /// <param name="male"></param>
    /// <returns></returns>
    public int GetRoleDefualtWearItemIdBySexAndPos(int pos, bool male)
    {
        // Any position other than hair, upper body or lower body returns 0.
        int wearItemId = 0;
        if (male)//男
        {
            if (pos == (int)EnumWearPosition.HAIR)
            {
                wearItemId = GlobalVariableManager.Instance.MaleDefaultHariItemId;
            }
            else if (pos == (int)EnumWearPosition.UPPERBODY)
            {
                wearItemId = GlobalVariableManager.Instance.MaleDefaultUpClothesItemId;
            }
            else if (pos == (int)EnumWearPosition.LOWERBODY)
            {
                wearItemId = GlobalVariableManager.Instance.MaleDefaultDownClothesItemId;
            }
        }
        else//女
        {
            if (pos == (int)EnumWearPosition.HAIR)
            {
                wearItemId = GlobalVariableManager.Instance.FeMaleDefaultHariItemId;
            }
            else if (pos == (int)EnumWearPosition.UPPERBODY)
            {
                wearItemId = GlobalVariableManager.Instance.FeMaleDefaultUpClothesItemId;
            }
            else if (pos == (int)EnumWearPosition.LOWERBODY)
            {
                wearItemId = GlobalVariableManager.Instance.FeMaleDefaultDownClothesItemId;
            }
        }
        return wearItemId;
    }
     
   
    /// <summary>
    /// 通过配置表获取奖励数据
    /// </summary>
    /// <param name="text"></param>
    /// <returns></returns>
    public List<AwardData> GetAwardDataBySplitText(string text)
    {
        // Expects text like "1-500|2-10": split on '|' into entries, then each entry on '-' into
        // an award type and a count, giving two AwardData here. An entry without '-' (including
        // empty text) throws an index error, and non-numeric parts throw from Parse.
        string[] spliteAwardStr = text.Split('|');
        List<AwardData> awardDatas = new List<AwardData>();
        for (int i = 0; i < spliteAwardStr.Length; i++)
        {
            string type = spliteAwardStr[i].Split('-')[0];
            string count = spliteAwardStr[i].Split('-')[1];
            AwardData data = new AwardData();
            data.AwardType = (TaskAward.TaskAwardObjType)int.Parse(type);
            data.AwardCount = long.Parse(count);
            awardDatas.Add(data);
        }
        return awardDatas;
    }

    /// <summary>
    /// 通过牌型类型获得对应的牌型名称
    /// </summary>
    /// <param name="type"></param>
    /// <returns></returns>
    public string GetPokerNameByHandType(game.HandType type)
    {
        // Starts from the high-card text, so hand types outside the switch still get a name.
        string PokerTypeName=ConfigTxtManager.Instance.getTxtById(16);
        switch (type)
        {
            case game.HandType.TypeHighCard:
                PokerTypeName = ConfigTxtManager.Instance.getTxtById(16);// "高牌";
                break;
            case game.HandType.TypeOnePair:
                PokerTypeName = ConfigTxtManager.Instance.getTxtById(17);//"一对";
                break;
            case game.HandType.TypeTwoPair:
                PokerTypeName = ConfigTxtManager.Instance.getTxtById(18);//"两对";
                break;
            case game.HandType.TypeThreeKind:
                PokerTypeName = ConfigTxtManager.Instance.getTxtById(19);//"三条";
                break;
            case game.HandType.TypeStraight:
                PokerTypeName = ConfigTxtManager.Instance.getTxtById(20);//"顺子";
                break;
            case game.HandType.TypeFlush:
                PokerTypeName = ConfigTxtManager.Instance.getTxtById(21);//"同花";
                break;
            case game.HandType.TypeFullHouse:
                PokerTypeName = ConfigTxtManager.Instance.getTxtById(22);//"葫芦";
                break;
            case game.HandType.TypeFourKind:
                PokerTypeName = ConfigTxtManager.Instance.getTxtById(23);//"四条";
                break;
            case game.HandType.TypeStraightFlush:
                PokerTypeName = ConfigTxtManager.Instance.getTxtById(24);//"同花顺";
                break;
            case game.HandType.TypeRoyalStraightFlush:
                PokerTypeName = ConfigTxtManager.Instance.getTxtById(25);//"皇家同花顺";
                break;
        }

        return PokerTypeName;
    }

    /// <summary>
    /// 获得房间信息的名字：初级场 高级场 自定义房间
    /// </summary>
    /// <returns></returns>
    public string GetRoomInfoName()
    {
        string name = ConfigTxtManager.Instance.getTxtById(1);//"场";
        // A custom table takes precedence over the room type; RoomInfo is read only when there is
        // none, and must be set then.
        bool iscustom = PlayerInfoManager.Instance.CustomTableInfo != null;//是否是自定义房间
        if (iscustom)
        {
            // The custom room name is fixed per language rather than taken from the text table;
            // every language except English, Traditional included, gets the Chinese text.
            if (Localization.language == "English")
            {
                name = "Custom room";
            }
            else
            {
                name = "自定义房间";
            }
        }
        else if (GameInfoManager.Instance.RoomInfo.basedata.roomtype == (int)EnterRoomType.E_GOLD_ROOM)//是否是金币房间
        {
            //金币场
            if (GameInfoManager.Instance.RoomInfo.basedata.roomlevel == (int)RoomLevel.E_BEGINNER)
            {
                name = ConfigTxtManager.Instance.getTxtById(2);//"初级" + "场";
            }
            else if (GameInfoManager.Instance.RoomInfo.basedata.roomlevel == (int)RoomLevel.E_INTERMIDATE)
            {
               name = ConfigTxtManager.Instance.getTxtById(3);//"中级" + "场";
            }
            else if (GameInfoManager.Instance.RoomInfo.basedata.roomlevel == (int)RoomLevel.E_ADVANCE)
            {
                name = ConfigTxtManager.Instance.getTxtById(4);//"高级" + "场";
            }
            else if (GameInfoManager.Instance.RoomInfo.basedata.roomlevel == (int)RoomLevel.E_MASTER)
            {
                name = ConfigTxtManager.Instance.getTxtById(5);//"大师" + "场";
            }
            else if (GameInfoManager.Instance.RoomInfo.basedata.roomlevel == (int)RoomLevel.E_KING)
            {
                name = ConfigTxtManager.Instance.getTxtById(6);//"王者" + "场";
            }
            else if (GameInfoManager.Instance.RoomInfo.basedata.roomlevel == (int)RoomLevel.E_BOSS)
            {
                name = ConfigTxtManager.Instance.getTxtById(7);//"BOSS" + "场";
            }

       }
        else if (GameInfoManager.Instance.RoomInfo.basedata.roomtype == (int)EnterRoomType.E_HONGBAO_ROOM)
        {
            name = ConfigTxtManager.Instance.getTxtById(42);//现金币场

        }
        else if (GameInfoManager.Instance.RoomInfo.basedata.roomtype == (int)EnterRoomType.E_HUAFEI_ROOM)
        {
            name = ConfigTxtManager.Instance.getTxtById(43);//话费场
        }
        else if (GameInfoManager.Instance.RoomInfo.basedata.roomtype == (int)EnterRoomType.E_TICKET_ROOM)
        {
            name = ConfigTxtManager.Instance.getTxtById(44);//奖券场
        }
 
        // Room types and gold-room levels not matched above return the initial text from id 1.
        return name;
    }
    /// <summary>
    /// 快速进入房间
    /// </summary>
    public void QucikEnterRoom()
    {
        EnterRoomReq enterRoomReq = new EnterRoomReq();
        enterRoomReq.roomtype = 0;//自动匹配
        enterRoomReq.roomlevel = 0;
        NetMsgManager.Instance.SendEnterRoomReq(enterRoomReq);
    }
    #region 公用加解密函数和算法cp
    /// <summary>
    /// 组合充值信息
    /// </summary>
    /// <param name="xmlMap"></param>
    /// <returns></returns>
    public string AssembleRechargeInfo(Dictionary<string, string> xmlMap)
    {
       
        // Each dictionary entry becomes a string-valued JSON property; keys are unique because
        // they come from a dictionary, and values are never turned into numbers.
        JsonData jsonData = new JsonData();
        foreach (var keyValuePair in xmlMap)
        {
            jsonData[keyValuePair.Key] = keyValuePair.Value;
        }
        string mRechargeInfo = jsonData.ToJson();
        return mRechargeInfo;
    }
    /// <summary>
    /// 将数据进行RC4加密，并以16进制字符串的格式返回
    /// </summary>
    /// <param name="key">密码</param>
    /// <param name="data">需要加密的数据</param>
    /// <returns>16进制字符串格式</returns>
    public string RC4EncryptEx(string key, string data)
    {
        RC4Crypto rc4 = new RC4Crypto();
        // Data is UTF-8 encoded before encryption, and each ciphertext byte becomes two lowercase
        // hex digits, so the output is twice the byte length; REC4DecryptEx reads exactly this
        // format back.
        byte[] buffer = rc4.EncryptEx(Encoding.UTF8.GetBytes(data), key);
        StringBuilder sb = new StringBuilder();
        for (int i = 0; i < buffer.Length; i++)
        {
            sb.Append(buffer[i].ToString("x2"));
        }
        return sb.ToString();
    }
    public string REC4DecryptEx(string key, string sb)
    {
        RC4Crypto rc4 = new RC4Crypto();
        // Reads two hex characters at a time into a byte array half the input length; an
        // odd-length string throws on the last Substring, and non-hex characters throw from
        // Convert.ToByte.
        byte[] buffer = new byte[sb.Length / 2];
        string pStr = sb.ToString();
        int m = 0;
        int n = 0;
        while (m < pStr.Length)
        {
            buffer[n] = Convert.ToByte(pStr.Substring(m, 2), 16);
            m += 2;
            n += 1;
        }
        byte[] name = rc4.DecryptEx(buffer, key);
        // Decrypted bytes are read as UTF-8, matching the encoding used by RC4EncryptEx.
        string Str = System.Text.Encoding.UTF8.GetString(name);
        return Str;
    }
    /// <summary>
    /// 对字符串进行BASE64加密
    /// </summary>
    /// <param name="source">源字符串</param>
    /// <returns></returns>
    public string EncodeBase64(string source)
    {
        Encoding encode = Encoding.UTF8;
        byte[] bytes = encode.GetBytes(source);
        return Convert.ToBase64String(bytes);

    }
    /// <summary>
    /// 对字符串进行BASE64解密
    /// </summary>
    /// <param name="source">源字符串</param>
    /// <returns></returns>
    public string DecodeBase64(string source)
    {
        // Throws FormatException when the input is not valid Base64.
        byte[] bytes = Convert.FromBase64String(source);
        return Encoding.UTF8.GetString(bytes);
    }

    public string EncodeMD5(string source)
    {
        // 创建MD5类的默认实例：MD5CryptoServiceProvider
        MD5 md5 = new MD5CryptoServiceProvider();
        // Hashes the UTF-16 little-endian bytes (Encoding.Unicode), so the result differs from an
        // MD5 of the UTF-8 bytes of the same text; anything comparing against it has to hash the
        // same bytes.
        byte[] bytes = md5.ComputeHash(Encoding.Unicode.GetBytes(source)); // 返回指定字符串的哈希值
        // 通过使用循环，将字节类型的数组转换为字符串，此字符串是常规字符格式化而成
        StringBuilder result = new StringBuilder();
        // 逐位取哈希值（128位，十六进制，32字符）
        for (int i = 0; i < bytes.Length; i++)
        {
            result.Append(bytes[i].ToString("x2"));
        }
        return result.ToString();
    }

    #endregion
    public string GetTimeStamp()
    {
        // Whole seconds since the Unix epoch in UTC; Convert.ToInt64 rounds the fractional seconds
        // to the nearest value instead of truncating them.
        return Convert.ToInt64((DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, 0)).TotalSeconds).ToString();
    }
    #region 获取登录请求相关信息
    /// <summary>
    ///  获取登陆请求的环境信息
    /// </summary>
    /// <returns>登陆请求的环境信息</returns>
    public lobby.LoginReq.Environment GetLoginEnvironment()
    {
        // The MAC address reported by UtilGetSystemInfo serves as the device id.
        string mac = UtilGetSystemInfo.GetMacAddress();
        lobby.LoginReq.Environment environment = new lobby.LoginReq.Environment();
        environment.deviceid = mac;
        environment.imsi = string.Empty;//暂时没有IMSI
        environment.phonenumber = string.Empty;//请求账号手机号为空
        environment.packagename = "com.lanralia.texaspoker";
        environment.channel = SystemSettingManager.Instance.ChannelStr;//每次都从账号服务器刷新channel
        // Languages other than the three listed leave environment.language at its default value.
        switch (Localization.language)
        {
            case "Chinese":
                environment.language =  (int)lobby.LanguageID.Language_Chinese;
                break;
            case "Traditional":
                environment.language =  (int)lobby.LanguageID.Language_Chinese_Big5;
            break;
            case "English":
                environment.language = (int)lobby.LanguageID.Language_English;
                break;
        }
        
        environment.version=ConfigVersionControlManager.Instance.VersionName;
        // Phone model and OS version come from AndroidManager whatever the platform.
        environment.phonetype = AndroidManager.Instance.GetAndroidPhoneInfo();
        environment.osversion = AndroidManager.Instance.GetAndroidPhoneVersion();
        if (SystemSettingManager.Instance.LoginCertType == (int)RequestCertificateType.TYPE_FACEBOOK)//类型2则是Facebook登录
        {
            environment.phonenumber = AndroidCallBack.Instance.FacebookName;
        }
        return environment;
    }

    /// <summary>
    /// 获取登录请求的认证信息
    /// </summary>
    /// <returns>登录请求的认证信息</returns>
    public LoginReq.Cert GetLoginCert()
    {
        lobby.LoginReq.Cert cert = new lobby.LoginReq.Cert();
 
        //密码先RC4加密(密码前通常已经MD5加密了)，再进行Base64加密，以方便在HTTP协议中传输
        string result = CommonFuncManager.Instance.RC4EncryptEx(EncodeMD5(SystemSettingManager.Instance.Passwd), EncodeMD5(SystemSettingManager.Instance.Passwd));
        string resultBase64 = EncodeBase64(result);
        cert = new lobby.LoginReq.Cert();
        cert.type = SystemSettingManager.Instance.LoginCertType;
        cert.content = resultBase64;
        // For Facebook, WeChat and Alipay logins the encoded value is replaced, and Passwd is sent
        // unchanged.
        if (cert.type == (int)RequestCertificateType.TYPE_FACEBOOK || cert.type == (int)RequestCertificateType.TYPE_WECHAT || cert.type == (int)RequestCertificateType.TYPE_ALIPAY)
        {
            cert.content = SystemSettingManager.Instance.Passwd;
        }
        return cert;
    }
 #endregion
    public int GetNewID()
    {
        // Incremented before returning, so the first ID is 2; unlike GenerateGlobalID there is no
        // reset at int.MaxValue.
        NewId++;
       return NewId;
    }

    /// <summary>
    /// 判断是否是有效的手机号格式
    /// </summary>
    /// <param name="phoneStr"></param>
    /// <returns></returns>
    public bool IsValidePhoneNumber(string phoneStr)
    {
        // Accepts exactly 11 digits: a leading 1, a second digit from 2 to 9 and nine more digits.
        // Spaces, a + prefix or a country code make it fail, and a null string throws.
        return Regex.IsMatch(phoneStr, @"^1[23456789]\d{9}$");
    }

    /// <summary>
    /// 通过性别和vip等级获取播放进入房间动画的动画名字
    /// </summary>
    /// <param name="ismale"></param>
    /// <param name="vip"></param>
    /// <returns></returns>
    public string GetPlayerEnterRoomAnimationName(bool ismale, int vip)
    {
        string AnimationName = string.Empty;
        // Any vip above 0 selects the VIP entrance action for that sex; 0 or a negative value
        // selects the plain one.
        if (ismale)
        {
            if (vip > 0)
            {
                AnimationName = ConfigPlayerActionManager.Instance.GetPlayerActionNameByID(536);
            }
            else
            {
               AnimationName = ConfigPlayerActionManager.Instance.GetPlayerActionNameByID(503);
            }
        }
        else
        {
            if (vip > 0)
            {
                AnimationName = ConfigPlayerActionManager.Instance.GetPlayerActionNameByID(38);
            }
            else
            {
                AnimationName=ConfigPlayerActionManager.Instance.GetPlayerActionNameByID(4);
            }
 
        }
        return AnimationName;
    }

    /// <summary>
    /// 获得语言ID
    /// </summary>
    /// <returns></returns>
    public lobby.LanguageID getLanguageID()
    {

        // Always returns Chinese, without consulting Localization.language as GetLoginEnvironment
        // does.
        lobby.LanguageID mLanguageID = LanguageID.Language_Chinese;
        return mLanguageID;
    }

    /// <summary>
    /// 发送重连，重玩
    /// </summary>
    public void SendContiueGameReq()
    {

        // PlayerInfo must be set, since its seat is read directly; the stand-up goes out before
        // the app resume request.
        StandUpNtf standUpNtf = new StandUpNtf();
        standUpNtf.seat = PlayerInfoManager.Instance.PlayerInfo.seat;
        NetworkAccessFacade.Instance.DoStandUpNtf(standUpNtf);

        AppResumeReq appResumeReq = new AppResumeReq();
        NetworkAccessFacade.Instance.SendAppResumeReq(appResumeReq);
    }

}
