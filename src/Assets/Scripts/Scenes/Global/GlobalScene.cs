/*
 * Script of the first scene, kept across scenes: starts the log, loads the settings and every
 * config (the shipped copy where none is saved yet), starts the message box, registers the message
 * handlers, keeps the global widgets, hands received messages to their handlers each frame, offers
 * a reconnect when the server drops the connection, and then opens the login scene.
 */
using System;
using System.IO;
using System.Reflection;
using Assets.Scripts.EnumDefine;
using Assets.Scripts.Manager.Android;
using Assets.Scripts.Manager.Common;
using Assets.Scripts.Manager.Config;
using Assets.Scripts.Network;
using Assets.Scripts.Network.Cmd.Server;
using Assets.Scripts.Scenes.Common;
using Framework;
using Framework.OSAbstract;
using Framework.SocketMsgHandle;
using Framework.Unity;
using UnityEngine;

namespace Assets.Scripts.Scenes.Global
{
    /// <summary>
    /// Awake does all setup before Start opens the login scene, so configs, settings and message
    /// handlers exist before any other scene runs.
    /// </summary>
    public class GlobalScene : MonoSingleton<GlobalScene>
    {
        /// <summary>
        /// Root under which the kept widgets live and the level-up effect is placed, so both
        /// survive scene changes with this object.
        /// </summary>
        private Transform mGlobalUI;

        void Awake()
        {
            // Keeps this object, and with it the per-frame message pumping in Update, alive across
            // every scene load.
            DontDestroyOnLoad(gameObject);
            mGlobalUI = transform.Find("global_scene_ui");
            // The global widgets are set up first, so the overlay and tip boxes exist before
            // anything below can show them.
            Keep<GlobalWaitingNetwork>();
            Keep<GlobalTopTipsMsgBox>();
            Keep<GlobalContinuousMsgBox>();
            Keep<GlobalScollMsgBox>();
            Keep<AndroidCallBack>();
            Keep<AndroidManager>();

            // The log starts before settings and configs load, so their parse errors are written
            // to it.
            CSysLog.Instance.InitialUnityLog("TexasPoker");
            LoadSettings();
            // Configs load before the net handlers are registered, so a handler that shows a tip
            // box or text already finds its table.
            LoadConfigs();
            MBMessageManager.Instance.InitManager();
            MonoSingletonAsGameObject<AssetBundleManager>.Instance.InitAssetBundleDatas();
            // Reading Instance ensures this singleton exists before the net message delegates are
            // set up.
            CmdAutoInstance instance = CmdAutoInstance.Instance;
            NetMsgManager.Instance.InitNetMsgDelegate();
            // Removed again in OnDestroy.
            CmdMsgHandleManager.Instance.EvtNetState += OnNetState;
        }

        void Start()
        {
            // Start runs after Awake, so the login scene opens with everything above ready; the
            // move passes through the loading scene.
            ChangeSceneManager.Instance.ChangeToScene(DefineSceneName.LoginScene, DefineSceneName.LodingScene);
        }

        void Update()
        {
            // Handles queued network messages once per frame inside Unity's main loop.
            CmdMsgHandleManager.Instance.HandleQueueMsg();
        }

        void OnDestroy()
        {
            CmdMsgHandleManager.Instance.EvtNetState -= OnNetState;
            NetMsgManager.Instance.DestoryNetMsgDelegate();
        }

        public void ShowLevelUpEffect()
        {
            // Loaded from Resources on every call; each call makes a new effect object.
            GameObject effect = Instantiate(Resources.Load("Effect/LevelUp")) as GameObject;
            // Under the kept UI root, the effect is not destroyed by a scene change.
            effect.transform.parent = mGlobalUI;
            effect.transform.localPosition = Vector3.zero;
            effect.transform.localScale = Vector3.one;
            // The effect's animation ends by calling LevelUpAnimationOver.
            effect.GetComponent<LevelUp>().Invoke("LevelUpAnimationOver", 2f);
        }

        // The widget lives on a child of the kept UI root, named as MonoSingleton looks it up.
        private void Keep<T>() where T : MonoBehaviour
        {
            mGlobalUI.Find(typeof(T).Name);
            T widget = MonoSingleton<T>.Instance;
        }

        private static void LoadSettings()
        {
            // Null when no settings were saved yet; the live defaults then stay.
            SystemSettingManager saved = UtilXmlSerializer.Instance.DeserializeFromFile<SystemSettingManager>("SystemSettings.xml");
            if (saved == null)
            {
                return;
            }
            // Copies each writable property onto the live instance instead of replacing it, so
            // code holding SystemSettingManager.Instance keeps a valid object.
            foreach (PropertyInfo p in typeof(SystemSettingManager).GetProperties())
            {
                if (p.CanWrite)
                {
                    p.SetValue(SystemSettingManager.Instance, p.GetValue(saved, null), null);
                }
            }
        }

        private static void LoadConfigs()
        {
            // The server address list's shipped copy is named "ConfigServerIP", not the saved
            // file's name without extension, so it is passed explicitly.
            LoadConfig(ConfigServerIPManager.Instance.LoadXml, ConfigServerIPManager.Instance.LoadServerXmlWithText, "ConfigServerIPData.xml", "ConfigServerIP");
            // These four read only through their own LoadXml and have no shipped-copy fallback
            // here.
            ConfigNameManager.Instance.LoadXml();
            ConfigSoundsManager.Instance.LoadXml();
            ConfigPlayerActionManager.Instance.LoadXml();
            ConfigPokerManager.Instance.LoadXml();
            LoadConfig(ConfigTxtManager.Instance.LoadXml, ConfigTxtManager.Instance.LoadServerXmlWithText, "ConfigTxtListData.xml");
            LoadConfig(ConfigTipBoxManager.Instance.LoadXml, ConfigTipBoxManager.Instance.LoadServerXmlWithText, "ConfigTipBoxListData.xml");
            LoadConfig(ConfigTipsManager.Instance.LoadXml, ConfigTipsManager.Instance.LoadServerXmlWithText, "ConfigTipsListData.xml");
            LoadConfig(ConfigVersionControlManager.Instance.LoadXml, ConfigVersionControlManager.Instance.LoadServerXmlWithText, "ConfigVersionControlData.xml");
            LoadConfig(ConfigVIPPowersManager.Instance.LoadXml, ConfigVIPPowersManager.Instance.LoadServerXmlWithText, "ConfigVIPPowersListData.xml");
            LoadConfig(ConfigSignManager.Instance.LoadXml, ConfigSignManager.Instance.LoadServerXmlWithText, "ConfigSignListData.xml");
            LoadConfig(ConfigTaskManager.Instance.LoadXml, ConfigTaskManager.Instance.LoadServerXmlWithText, "ConfigTaskListData.xml");
            LoadConfig(ConfigActivityManager.Instance.LoadXml, ConfigActivityManager.Instance.LoadServerXmlWithText, "ConfigActivityListData.xml");
            LoadConfig(ConfigAdvertisementManager.Instance.LoadXml, ConfigAdvertisementManager.Instance.LoadServerXmlWithText, "ConfigAdvertisementListData.xml");
            LoadConfig(ConfigAnnouncementManager.Instance.LoadXml, ConfigAnnouncementManager.Instance.LoadServerXmlWithText, "ConfigAnnouncementData.xml");
            LoadConfig(ConfigRechargeManager.Instance.LoadXml, ConfigRechargeManager.Instance.LoadServerXmlWithText, "ConfigRechargeListData.xml");
            LoadConfig(ConfigItemListManager.Instance.LoadXml, ConfigItemListManager.Instance.LoadServerXmlWithText, "ConfigItemListData.xml");
            LoadConfig(ConfigShopListManager.Instance.LoadXml, ConfigShopListManager.Instance.LoadServerXmlWithText, "ConfigShopListData.xml");
            LoadConfig(ConfigCreateRoleManager.Instance.LoadXml, ConfigCreateRoleManager.Instance.LoadServerXmlWithText, "ConfigCreateRoleListData.xml");
            LoadConfig(ConfigEmoListDataManager.Instance.LoadXml, ConfigEmoListDataManager.Instance.LoadServerXmlWithText, "ConfigEmoListData.xml");
            LoadConfig(ConfigQuickChatManager.Instance.LoadXml, ConfigQuickChatManager.Instance.LoadServerXmlWithText, "ConfigQuickChatListData.xml");
            LoadConfig(ConfigRewardDataManager.Instance.LoadXml, ConfigRewardDataManager.Instance.LoadServerXmlWithText, "ConfigRankRewardData.xml");
            LoadConfig(ConfigCustomRoomManager.Instance.LoadXml, ConfigCustomRoomManager.Instance.LoadServerXmlWithText, "ConfigCustomRoomListData.xml");
            LoadConfig(ConfigAwardManager.Instance.LoadXml, ConfigAwardManager.Instance.LoadServerXmlWithText, "ConfigAwardPlayerData.xml");
            // This manager is a GameObject singleton, so it is reached through
            // MonoSingletonAsGameObject.
            MonoSingletonAsGameObject<ConfigLocalScreenshotManager>.Instance.LoadXml();
        }

        // Loads the saved copy; where none is saved yet, the shipped text in Resources/Configs (if any).
        private static void LoadConfig(Action loadXml, Action<string> loadServerXmlWithText, string savedFile, string shipped = null)
        {
            // The saved copy is loaded first, so state exists even when the file is missing and
            // LoadXml falls back to an empty list.
            loadXml();
            // savedFile must match the manager's own file name; if not, the shipped copy would be
            // parsed again on every start.
            if (File.Exists(UtilXmlSerializer.PathURL + savedFile))
            {
                return;
            }
            // Example: "ConfigTxtListData.xml" gives "Configs/ConfigTxtListData"; the cast yields
            // null when there is no such asset, and then nothing more is loaded.
            TextAsset text = Resources.Load("Configs/" + (shipped ?? Path.GetFileNameWithoutExtension(savedFile))) as TextAsset;
            if (text != null)
            {
                // The server loader parses the shipped text and also saves it, so the next start
                // returns at the File.Exists check.
                loadServerXmlWithText(text.text);
            }
        }

        private void OnNetState(ModelToControlQueueMsg state)
        {
            // A new connection ends the quiet that a deliberate disconnect asked for.
            if (state == ModelToControlQueueMsg.TCP_CONNECT_SUCCESS)
            {
                GlobalMsgBoxManager.Instance.IsDisplayDisconnectToServer = true;
            }
            // The reconnect prompt appears only while the flag allows it; a deliberate disconnect
            // clears the flag elsewhere.
            if (state == ModelToControlQueueMsg.TCP_DISCONNECT && GlobalMsgBoxManager.Instance.IsDisplayDisconnectToServer)
            {
                // Uses the configured tip box for this id and code; if that row is absent, only a
                // log line is written and no reconnect is offered.
                ConfigTipBoxManager.Instance.DisplayTipBox(10002, 1, OnDisconnectConfirm);
            }
        }

        // On the login screen the scene logs in again itself; elsewhere reconnect and log in, or go
        // back to the login screen when the server can't be reached.
        private void OnDisconnectConfirm()
        {
            // NextSceneName is the scene last requested through ChangeSceneManager, which
            // LoadingScene then opened.
            string scene = ChangeSceneManager.Instance.NextSceneName;
            if (scene == DefineSceneName.LoginScene)
            {
                EventBindingManager.Instance.DoLoginSceneReLogin();
                return;
            }
            // Records whether the player was in a game scene when the connection dropped, before
            // logging in again.
            GlobalMsgBoxManager.Instance.IsReSendContineGameReq = DefineSceneName.IsGameScene(scene);
            // Start's result says whether the socket could be opened; it is stored before the
            // login request depends on it.
            GlobalMsgBoxManager.Instance.ReSendLoginReq = SystemSocket.Instance.Start();
            if (GlobalMsgBoxManager.Instance.ReSendLoginReq)
            {
                NetMsgManager.Instance.SendLoginReq(new lobby.LoginReq());
            }
            else
            {
                // The server can't be reached, so the player is returned to the login screen
                // through the loading scene.
                ChangeSceneManager.Instance.ChangeToScene(DefineSceneName.LoginScene, DefineSceneName.LodingScene);
            }
        }
    }
}
