/*
 * Holds client settings in memory: login details, sound volumes, display quality and update flags,
 * with defaults set in the constructor. ResetPictureQualityDetail turns the chosen quality name
 * into Unity QualitySettings values. Nothing here loads or saves the settings.
 */
using Framework;
using UnityEngine;
using Assets.Scripts.Datas.ConfigDatas;

namespace Assets.Scripts.Manager.Common
{
    public class SystemSettingManager : Singleton<SystemSettingManager>
    {

        /// <summary>
        /// Private, so outside code cannot create copies with new. LoginName, LoginType and
        /// OldAnnouncementId start as null because the constructor does not set them.
        /// </summary>
        private SystemSettingManager()
        {
            RefuseInvitation = false;
            VibrateInGameTip = true;
            CurrentQualityLevel = "Fastest";
            Passwd = string.Empty;
            // Both volumes start at 1, the top of the 0 to 1 range that SystemSoundManager's
            // volume setters clamp to. These properties do not clamp by themselves.
            YinXiaoVolum = 1f;
            BackGroundMusicVolum = 1f;
            HasCheckUpdate = false;
            LoginCertType = 1;

            ShowCreateRoomButtonEffext = true;
            mCurrentVersionInt = 1;//系统更新ID
        }
        public bool VibrateInGameTip { get; set; }

        /// <summary>
        /// 频道string
        /// </summary>
       public string ChannelStr = "{3D23C314-4639-418e-A0FD-14D5D703D4D6}";
        /// <summary>
        /// 邀请比赛时是否拒绝
        /// </summary>
        public bool RefuseInvitation { get; set; }


        public string CurrentQualityLevel { get; set; }
        
        /// <summary>
        /// 登录名称
        /// </summary>
        public string LoginName { get; set; }
        /// <summary>
        /// 登录类型
        /// </summary>
        public string LoginType { get; set; }//该字段只存储在本地  用以判别是否需要显示历史登录用户信息
        /// <summary>
        /// 登录密码
        /// </summary>
        public string Passwd { get; set; }
        /// <summary>
        /// 登录验证类型
        /// </summary>
        public int LoginCertType { get; set; }
        /// <summary>
        /// 音效开关
        /// </summary>
        public float YinXiaoVolum { get; set; }

        /// <summary>
        /// 背景音乐开关
        /// </summary>
        public float BackGroundMusicVolum { get; set; }

        /// <summary>
        /// 上次获取的公告ID
        /// </summary>
        public string OldAnnouncementId { get; set; }
        /// <summary>
        /// 检测更新标志
        /// </summary>
        public bool HasCheckUpdate { get; set; }
        /// <summary>
        /// 大厅明星桌桌位上方创建房间悬浮框是否显示
        /// </summary>
        public bool ShowCreateRoomButtonEffext { get; set; }

        /// <summary>
        /// 当前客户端小版本号码
        /// </summary>
        public int mCurrentVersionInt { get; set; }

        /// <summary>
        /// 重置画质
        /// </summary>
        public void ResetPictureQualityDetail()
        {
            // A limit of 0 keeps textures at full resolution whichever level is chosen.
            QualitySettings.masterTextureLimit = 0;
            // Names are matched exactly, including case. Any other string changes nothing but the
            // texture limit. Settings that a case does not set keep their current values.
            switch (CurrentQualityLevel)
            {
                case "Fastest":
                    QualitySettings.anisotropicFiltering = AnisotropicFiltering.ForceEnable;
                    QualitySettings.blendWeights = BlendWeights.FourBones;
                    // Two antialiasing samples here; Good uses four, and Fantastic leaves the
                    // current value.
                    QualitySettings.antiAliasing = 2;
                    break;
                case "Good":
                    QualitySettings.anisotropicFiltering = AnisotropicFiltering.ForceEnable;
                    QualitySettings.blendWeights = BlendWeights.FourBones;
                    QualitySettings.shadowCascades = 0;//阴影
                    QualitySettings.antiAliasing = 4;
                    break;
                case "Fantastic":
                    // Fantastic turns off realtime reflection probes and shadow cascades but
                    // leaves anisotropic filtering and blend weights as they are.
                    QualitySettings.realtimeReflectionProbes = false;
                    QualitySettings.shadowCascades = 0;//阴影
                    break;
            }
        }
    }
}
