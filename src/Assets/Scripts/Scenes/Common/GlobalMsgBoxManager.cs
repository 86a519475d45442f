/*
 * Defines the integer login certification codes and a singleton holding three flags that decide
 * what happens after the server connection drops. The flags are plain auto-properties with no
 * logic; disconnect handling reads and sets them. The private constructor sets the defaults: the
 * disconnect dialog is shown, and neither the login request nor the continue-game request is
 * resent.
 */
using UnityEngine;
using System.Timers;
using Framework;
using Assets.Scripts.Manager.Common;
using Assets.Scripts.Network.Cmd.Facade;


namespace Assets.Scripts.Scenes.Common
{
    //登陆方式
    public class LoginCertType
    {
        /// <summary>
        /// 无登陆验证
        /// </summary>
        public const int Cert_Type_None = 0;       //无需验证

        /// <summary>
        /// 默认登陆方式
        /// </summary>
        public const int Cert_Type_Default = 1;       //默认

        /// <summary>
        /// 通过Facebook登陆
        /// </summary>
        public const int Cert_Type_Facebook = 2;      //facebook登陆

        /// <summary>
        /// 通过Miguhuwai(咪咕互娱)登陆
        /// </summary>
        public const int Cert_Type_Migu = 3;          //咪咕互娱

        /// <summary>
        /// Apus聚合SDK登录方式
        /// </summary>
        public const int Cert_Type_APUS = 6;

        /// <summary>
        /// 量子动力聚合SDK登录方式
        /// </summary>
        public const int Cert_Type_DREAMSKY = 7;
    }

    /// <summary>
    /// 用于管理和Demo共用的报错显示
    /// </summary>
    public class GlobalMsgBoxManager : Singleton<GlobalMsgBoxManager>
    {
        /// <summary>
        /// Private, so the only instance is the one reached through
        /// Singleton&lt;GlobalMsgBoxManager&gt;.Instance, and these defaults hold until a caller
        /// sets the flags.
        /// </summary>
        private GlobalMsgBoxManager()
        {
            IsDisplayDisconnectToServer = true;
            ReSendLoginReq = false;
            IsReSendContineGameReq = false;
        }
        /// <summary>
        /// 是否显示和服务器断连接的对话框（用于区分demo和正常环境）
        /// </summary>
        public bool IsDisplayDisconnectToServer
        {
            get;
            set;
        }

        /// <summary>
        /// 是否重连时，请求登陆。（该字段用于，和服务器断连接后，对话框确认按钮，如果该字段为true，那么就是重连成功，否则重连失败，需要退回见登录）
        /// </summary>
        public bool ReSendLoginReq
        {
            get;
            set;
        }

        /// <summary>
        /// 是否重连成功后，请求继续游戏。（该字段用于，和服务器断连接后，对话框确认按钮，如果该字段为true，那么请求继续游戏，否则返回大厅场景）
        /// </summary>
        public bool IsReSendContineGameReq
        {
            get;
            set;
        }

    }
}
