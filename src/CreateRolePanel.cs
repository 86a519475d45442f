/*
 * Drives the character-creation screen of the login scene, which creates a new role, registers a
 * temporary user or, when GameInfoManager.LoginOpenChangeUserName is set, only renames the
 * existing user. OnEnable collects the mesh asset-bundle ids of both preview models' starting
 * outfits and starts loading them if any is absent, and Update polls until all are present, then
 * dresses the boy and girl models once. Start caches scene objects, hides the parent's widgets,
 * wires the buttons and subscribes to three network acknowledgements that OnDestroy removes. The
 * sex toggle sets mIsMale, which later picks the random-name list, the outfit config and the
 * request fields; a successful acknowledgement sends a LoginReq, and a successful rename first
 * reconnects the socket.
 */
using Assets.Scripts.Datas.ConfigDatas;
using Assets.Scripts.Manager.Common;
using Assets.Scripts.Manager.Config;
using Assets.Scripts.Network;
using Assets.Scripts.Network.Cmd.Facade;
using common;
using static common.UserInfo;
using Framework;
using Framework.Unity;
using lobby;
using System;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;

public class CreateRolePanel : MonoBehaviour
{

    public GameObject GaimingLabelGo;
    public UIInput NameInput;
    public GameObject SuijiNameButton;
    public GameObject SureButton;
    public GameObject SureButton1;
    public GameObject create_widget;
    public GameObject create_widget1;
    public GameObject SelectManButton;
    public GameObject SelectWoManButton;
    public Material SeleteMaterial;
    /// <summary>
    /// Static flag raised when a rename succeeds and lowered once Relogin has sent its login
    /// request or the panel is destroyed.
    /// </summary>
    public static bool CancelGlobalNetMsgbox = false;
    /// <summary>
    /// Mesh bundle ids of the boy's outfit followed by the girl's, filled in OnEnable and checked
    /// against AssetBundleGameObjectMap in Update before dressing.
    /// </summary>
    List<string> meshResIdList = new List<string>();
    private LoginScene LoginScene;

    private GameObject mBoySexSprite;

    private GameObject mGrilSexSprite;

    /// <summary>
    /// Stays false until a sex button handler runs; Start always calls one of them, so it is set
    /// before any confirm click.
    /// </summary>
    private bool mIsMale;
    GameObject mTopWidget;
    GameObject mCenterWidget;
    GameObject mBackgrundWidget;
    GameObject mBoy;
    GameObject mGril;
    /// <summary>
    /// Guards SetRoleCloth so the models are dressed only on the first frame on which every bundle
    /// is loaded.
    /// </summary>
    bool hasSetCloth = false;
    void OnEnable()
    {
        // Config id 1 is the boy's outfit and id 2 the girl's, the same pairing that SetRoleCloth
        // and OnSureButtonClick use.
        var boyConfig = ConfigCreateRoleManager.Instance.GetCreateRoleDataById(1);
        var giirlConfig = ConfigCreateRoleManager.Instance.GetCreateRoleDataById(2);
        foreach (var dressupId in boyConfig.DressUpList)
        {
            var item = ConfigItemListManager.Instance.GetItem(dressupId);
            var meshServerResId = item.MeshServerResID;
            meshResIdList.Add(meshServerResId);
        }
        foreach (var dressupId in giirlConfig.DressUpList)
        {
            var item = ConfigItemListManager.Instance.GetItem(dressupId);
            var meshServerResId = item.MeshServerResID;
            meshResIdList.Add(meshServerResId);
        }
        // If even one id is missing, every id in the list is requested again, loaded or not. An
        // empty list passes TrueForAll, so nothing loads and Update dresses at once.
        if (!meshResIdList.TrueForAll(MonoSingletonAsGameObject<AssetBundleManager>.Instance.AssetBundleGameObjectMap.ContainsKey))
        {
            for (int i = 0; i < meshResIdList.Count; i++)
            {
                MonoSingletonAsGameObject<AssetBundleManager>.Instance.LoacAssetBundleGo(meshResIdList[i]);
            }
        }
    }

    void OnDisable()
    {
        // Restores the three parent widgets that InitComponents hid when the panel started.
        mTopWidget.SetActive(true);
        mCenterWidget.SetActive(true);
        mBackgrundWidget.SetActive(true);
    }
    void OnDestroy()
    {
        // Unsubscribing keeps the singleton facade from calling handlers on a destroyed panel. The
        // static flag is reset too, in case a relogin was pending.
        Singleton<NetworkAccessFacade>.Instance.EvtRegisterTempUserAck -= Instance_EvtRegisterTempUserAck;
        Singleton<NetworkAccessFacade>.Instance.EvtCreateRoleAck -= Instance_EvtCreateRoleAck;
        Singleton<NetworkAccessFacade>.Instance.EvtUserChangeNameAck -= Instance_EvtUserChangeNameAck;
        CancelGlobalNetMsgbox = false;
    }
    // Use this for initialization
    void Start()
    {
        InitComponents();
        AddbuttonEvents();
        AddNetEvents();
        LoginScene = NGUITools.FindInParents<LoginScene>(gameObject);
        // Rename mode clears both sex buttons' click handlers so the sex cannot change, shows the
        // label with text 509 and preselects the user's current sex through the same handlers a
        // click would use.
        if (Singleton<GameInfoManager>.Instance.LoginOpenChangeUserName)
        {
            UIEventListener.Get(SelectManButton).onClick = null;
            UIEventListener.Get(SelectWoManButton).onClick = null;
            GaimingLabelGo.SetActive(true);
            GaimingLabelGo.GetComponent<UILabel>().text = Singleton<ConfigTxtManager>.Instance.getTxtById(509);
            if (Singleton<PlayerInfoManager>.Instance.UserInfo.ismale)
            {
                OnSelectManButtonClick(SelectManButton);
                mBoySexSprite.SetActive(false);
            }
            else
            {
                OnSelectWoManButtonClick(SelectWoManButton);
                mGrilSexSprite.SetActive(false);
            }
        }
        else
        {
            // A new role starts as female; the boy sprite shown here matches what
            // OnSelectWoManButtonClick already set.
            OnSelectWoManButtonClick(SelectWoManButton);
            mBoySexSprite.SetActive(true);
            GaimingLabelGo.SetActive(false);
        }
    }
    /// <summary>
    /// 2.设置衣服
    /// </summary>
    void SetRoleCloth()
    {
        CreateRoleData data = null;
        data = ConfigCreateRoleManager.Instance.GetCreateRoleDataById(1);
        foreach (var itemId in data.DressUpList)
        {
            SetCloth(EnumRoleSex.Boy, itemId);
        }
        data = ConfigCreateRoleManager.Instance.GetCreateRoleDataById(2);
        foreach (var itemId in data.DressUpList)
        {
            SetCloth(EnumRoleSex.Girl, itemId);
        }
    }
    void Update()
    {
        if (hasSetCloth == false)
        {
            // Polled each frame because the loads started in OnEnable finish later. The flag is
            // set before SetRoleCloth so a later frame cannot dress the models a second time.
            if (meshResIdList.TrueForAll(MonoSingletonAsGameObject<AssetBundleManager>.Instance.AssetBundleGameObjectMap.ContainsKey))
            {
                hasSetCloth = true;
                SetRoleCloth();
                Debug.Log("开始加载玩家衣服");

            }
        }
    }

    /// <summary>
    /// 初始化组件
    /// </summary>
    private void InitComponents()
    {
        // Every FindChild path here must exist under the grandparent or this panel; Transform.Find
        // returns null otherwise and the .gameObject access throws.
        mTopWidget = transform.parent.parent.FindChild("top_widget").gameObject;
        mCenterWidget = transform.parent.parent.FindChild("center_widget").gameObject;
        mBackgrundWidget = transform.parent.parent.FindChild("backgrund_widget").gameObject;

        mBoySexSprite = transform.FindChild("create_role_widget/center_widget/btn_boy/boy_sex_sprite").gameObject;
        mGrilSexSprite = transform.FindChild("create_role_widget/center_widget/btn_gril/gril_sex_sprite").gameObject;

        mBoy = transform.FindChild("3d_role_point_boy/Boy").gameObject;
        mGril = transform.FindChild("3d_role_point_girl/Girl").gameObject;

        mTopWidget.SetActive(false);
        mCenterWidget.SetActive(false);
        mBackgrundWidget.SetActive(false);

        // A login type of "udd.tempuser" shows create_widget1 instead of create_widget, picking
        // which of the two creation layouts is visible.
        if (SystemSettingManager.Instance.LoginType == "udd.tempuser")
        {
            create_widget1.SetActive(true);
            create_widget.SetActive(false);
        }
        else
        {
            create_widget1.SetActive(false);
            create_widget.SetActive(true);
        }
    }

    private void AddbuttonEvents()
    {
        UIEventListener.Get(SuijiNameButton).onClick = OnRandomNameButtonClick;
        UIEventListener.Get(SureButton).onClick = OnSureButtonClick;
        // Both confirm buttons share one handler, which tells them apart by comparing the clicked
        // object with SureButton and SureButton1.
        UIEventListener.Get(SureButton1).onClick = OnSureButtonClick;
        UIEventListener.Get(SelectManButton).onClick = OnSelectManButtonClick;
        UIEventListener.Get(SelectWoManButton).onClick = OnSelectWoManButtonClick;
    }

    private void AddNetEvents()
    {
        Singleton<NetworkAccessFacade>.Instance.EvtRegisterTempUserAck += Instance_EvtRegisterTempUserAck;
        Singleton<NetworkAccessFacade>.Instance.EvtCreateRoleAck += Instance_EvtCreateRoleAck;
        Singleton<NetworkAccessFacade>.Instance.EvtUserChangeNameAck += Instance_EvtUserChangeNameAck;
    }

    private void OnRandomNameButtonClick(GameObject go)
    {
        // The name list depends on the sex selected at the moment of the click, so switching sex
        // afterwards does not change a name already filled in.
        var rname = Singleton<ConfigNameManager>.Instance.GetRandomName(this.mIsMale);
        NameInput.value = rname;
    }

    private void OnSureButtonClick(GameObject go)
    {
        // Rename mode sends only the typed name; the empty-name check further down applies only to
        // SureButton in creation mode.
        if (Singleton<GameInfoManager>.Instance.LoginOpenChangeUserName)
        {
            UserChangeNameReq req = new UserChangeNameReq();
            req.newname = NameInput.value;
            Singleton<NetworkAccessFacade>.Instance.SendUserChangeNameReq(req);
        }
        else
        {
            // The image data is shared by both creation requests: modeltype 1 for male and 0 for
            // female, one WearItem for each item of the chosen sex's outfit, and an empty head
            // image.
            var image = new UserInfo.ImageData();
            if (this.mIsMale)
            {
                image.modeltype = 1;
            }
            else
            {
                image.modeltype = 0;
            }
            CreateRoleData data = null;
            if (mIsMale)
                data = ConfigCreateRoleManager.Instance.GetCreateRoleDataById(1);
            else
                data = ConfigCreateRoleManager.Instance.GetCreateRoleDataById(2);
            foreach (var dressupId in data.DressUpList)
            {
                image.wearitems.Add(GetItemListDataById(dressupId));
            }
            image.headimage = string.Empty;

            // Only this path rejects an empty name, showing tip box 54 and sending nothing.
            if (go.Equals(SureButton))
            {
                var name = NameInput.value;
                if (string.IsNullOrEmpty(name))
                {
                    Singleton<ConfigTipBoxManager>.Instance.DisplayTipBox(54, 1);
                    return;
                }
                var req = new CreateRoleReq();
                req.displayname = NameInput.value;
                req.loginname = SystemSettingManager.Instance.LoginName;
                req.logintype = SystemSettingManager.Instance.LoginType;
                // The certificate is the MD5 of the stored password encrypted with RC4Ex, using
                // that same MD5 as key, and then Base64 encoded.
                string str = CommonFuncManager.Instance.RC4EncryptEx(CommonFuncManager.Instance.EncodeMD5(SystemSettingManager.Instance.Passwd), CommonFuncManager.Instance.EncodeMD5(SystemSettingManager.Instance.Passwd));
                string base_64 = CommonFuncManager.Instance.EncodeBase64(str);

                req.cert = new LoginReq.Cert();
                req.cert.type = SystemSettingManager.Instance.LoginCertType;
                req.cert.content = base_64;
                // For certificate type 2 the encoded value is replaced by the stored password as
                // it is.
                if (req.cert.type == 2)
                {
                    req.cert.content = SystemSettingManager.Instance.Passwd;
                }
                req.ismale = mIsMale;
                req.env = CommonFuncManager.Instance.GetLoginEnvironment();
                req.imagedata = image;
                Singleton<NetworkAccessFacade>.Instance.SendCreateRoleReq(req);
            }
            else if (go.Equals(SureButton1))
            {
                // Temporary registration sends the login name, image, sex and environment but no
                // display name.
                RegisterTempUserReq req = new RegisterTempUserReq();
                req.loginname = SystemSettingManager.Instance.LoginName;
                req.imagedata = image;
                req.ismale = mIsMale;
                req.env = CommonFuncManager.Instance.GetLoginEnvironment();
                Singleton<NetworkAccessFacade>.Instance.SendRegisterTempUserReq(req);
            }
        }
    }

    private void OnSelectManButtonClick(GameObject go)
    {
        // The selected button loses its material and lights its "light" child, while the other
        // gets SeleteMaterial and goes dark. Choosing male hides the boy sprite and shows the girl
        // sprite; the female handler does the reverse.
        go.GetComponent<UITexture>().material = null;
        go.transform.FindChild("light").gameObject.SetActive(true);
        SelectWoManButton.GetComponent<UITexture>().material = SeleteMaterial;
        SelectWoManButton.transform.FindChild("light").gameObject.SetActive(false);
        mIsMale = true;
        mBoySexSprite.SetActive(false);
        mGrilSexSprite.SetActive(true);
    }

    private void OnSelectWoManButtonClick(GameObject go)
    {
        go.GetComponent<UITexture>().material = null;
        go.transform.FindChild("light").gameObject.SetActive(true);
        SelectManButton.GetComponent<UITexture>().material = SeleteMaterial;
        SelectManButton.transform.FindChild("light").gameObject.SetActive(false);
        mIsMale = false;
        mBoySexSprite.SetActive(true);
        mGrilSexSprite.SetActive(false);
    }

    private void Instance_EvtRegisterTempUserAck(RegisterTempUserAck rsp)
    {
        // Result 0 means success and is followed by an empty LoginReq; any other result is passed
        // to tip box 10014 as its argument.
        if (rsp.result == 0)
        {
            var req = new LoginReq();
            Singleton<NetMsgManager>.Instance.SendLoginReq(req);
        }
        else
        {
            Singleton<ConfigTipBoxManager>.Instance.DisplayTipBox(10014, rsp.result);
        }
    }

    private void Instance_EvtCreateRoleAck(CreateRoleAck rsp)
    {
        if (rsp.result == 0)
        {
            var req = new LoginReq();
            Singleton<NetMsgManager>.Instance.SendLoginReq(req);
        }
        else
        {
            // Creation failures use tip box 10070 with the server's result code.
            Singleton<ConfigTipBoxManager>.Instance.DisplayTipBox(10070, rsp.result);
        }
    }

    private void Instance_EvtUserChangeNameAck(UserChangeNameAck rsp)
    {
        if (rsp.result == 0)
        {
            // The rename flag is cleared first so a later Start of this panel runs in creation
            // mode. The socket is then dropped and Relogin reconnects it.
            Singleton<GameInfoManager>.Instance.LoginOpenChangeUserName = false;
            CancelGlobalNetMsgbox = true;
            Singleton<SystemSocket>.Instance.DisConnect();
            StartCoroutine(Relogin());
        }
        else
        {
            Singleton<ConfigTipBoxManager>.Instance.DisplayTipBox(10014, rsp.result);
        }
    }

    // 重新登录游戏
    private IEnumerator Relogin()
    {
        // Waits 0.5 s before restarting the socket and another 1 s before logging in, about 1.5 s
        // in total, then lowers the static flag.
        yield return new WaitForSeconds(0.5f);
        Singleton<SystemSocket>.Instance.Start();
        yield return new WaitForSeconds(1f);
        LoginReq req = new LoginReq();
        Singleton<NetMsgManager>.Instance.SendLoginReq(req);
        CancelGlobalNetMsgbox = false;
    }

    /// <summary>
    /// Builds the WearItem sent to the server from the item config: its id, wear position and
    /// direction, with leftseconds fixed at 0.
    /// </summary>
    private UserInfo.ImageData.WearItem GetItemListDataById(int itemId)
    {
        var itemData = ConfigItemListManager.Instance.GetItem(itemId);
        var wearItem = new UserInfo.ImageData.WearItem();
        wearItem.itemid = itemId;
        wearItem.pos = itemData.WearPos;
        wearItem.direction = itemData.WearPosDirection;
        wearItem.leftseconds = 0;
        return wearItem;
    }
    /// <summary>
    /// The item's WearPos is cast to EnumWearPosition, and the equipment config under the same id
    /// is applied to the boy or girl model's RoleEquipment.
    /// </summary>
    private void SetCloth(EnumRoleSex sex, int itemId)
    {
        var item = ConfigItemListManager.Instance.GetItem(itemId);
        if (sex == EnumRoleSex.Boy)
        {
            var actor = this.mBoy.GetComponent<RoleEquipment>();
            actor.ChangeEquipment(EnumRoleSex.Boy, (EnumWearPosition)item.WearPos, ConfigEquipmentManager.Instance.GetById(itemId));
        }
        else
        {
            var actor = this.mGril.GetComponent<RoleEquipment>();
            actor.ChangeEquipment(EnumRoleSex.Girl, (EnumWearPosition)item.WearPos, ConfigEquipmentManager.Instance.GetById(itemId));
        }
    }

}
