/*
 * Plays sound effects and background music through two AudioSources found under the
 * global_scene_ui object. An effect requested by config id is turned into a resource name, loaded
 * from Resources/Sounds and played with PlayOneShot. Enabling or disabling a source works as its
 * on/off switch. Every effect overload returns early while the effect source is disabled.
 */
using Framework;
using UnityEngine;
using Assets.Scripts.Manager.Config;

namespace Assets.Scripts.Manager.Common
{
    class SystemSoundManager : MonoSingletonAsGameObject<SystemSoundManager>
    {
        #region  fields
        private AudioSource mBackGroudMusic;
        private AudioSource mSoundEffect;
        #endregion
        #region constructor
        #endregion
        #region methods

        void Awake()
        {
            // Awake needs global_scene_ui and its backgroud_music and sound_effect children to
            // exist; otherwise GameObject.Find returns null and these lines throw.
            transform.parent = GameObject.Find("global_scene_ui").transform;
            mBackGroudMusic = GameObject.Find("global_scene_ui/backgroud_music").GetComponent<AudioSource>();
            mSoundEffect = GameObject.Find("global_scene_ui/sound_effect").GetComponent<AudioSource>();
        }


        //播放音效
        public void PlaySoundEffect(AudioClip clip)
        {
            // A null clip, such as one from a missing resource, is ignored.
            if (!mSoundEffect.enabled || null == clip)
            {
                return;
            }

            mSoundEffect.PlayOneShot(clip);
        }

        /// <summary>
        /// 播放音效
        /// </summary>
        /// <param name="path">例如:INGAME_ALLIN_MO</param>
        public void PlaySoundEffect(string path)
        {
             // Checked before loading, so nothing is loaded while effects are off.
             if (!mSoundEffect.enabled)
            {
                return;
            }
            // The path is relative to a Resources/Sounds folder. The as cast yields null when
            // nothing is found or the asset is not an AudioClip.
            AudioClip tempClip = Resources.Load("Sounds/" + path) as AudioClip;
            PlaySoundEffect(tempClip);
        }

        /// <summary>
        /// 播放音效
        /// </summary>
        public void PlaySoundEffect(int clipID)
        {
             if (!mSoundEffect.enabled)
            {
                return;
            }

            // An id with no configured name plays nothing.
            string tempStr = ConfigSoundsManager.Instance.GetSoundResNameByID((int)clipID);
            if (!string.IsNullOrEmpty(tempStr))
            {
                PlaySoundEffect(tempStr);
            }
        }

        /// <summary>
        /// 播放音效；音效进程不会被重写；当前播放没结束不接受新的播放请求
        /// </summary>
        public void PlaySoundEffectWithOneByOne(int clipID)
        {
            if (!mSoundEffect.enabled)
            {
                return;
            }

            // While the effect source is still playing, the request is dropped rather than queued.
            if (mSoundEffect.isPlaying)
            {
                return;
            }
            string tempStr = ConfigSoundsManager.Instance.GetSoundResNameByID((int)clipID);
            if (!string.IsNullOrEmpty(tempStr))
            {
                PlaySoundEffect(tempStr);
            }
        }

        
        /// <summary>
        /// 调节背景音乐音量
        /// </summary>
        public void BackGroundMusicVolume(float volume)
        {
            // Values outside 0 to 1 are clamped, so 1.5 becomes 1 and -0.2 becomes 0.
            mBackGroudMusic.volume = Mathf.Clamp(volume, 0f, 1f);
        }

        /// <summary>
        /// 打开音乐
        /// </summary>
        public void OpenBackGroundMusic()
        {
            // This only toggles the component; the clip is set by the play methods.
            mBackGroudMusic.enabled = true;
        }

        /// <summary>
        /// 关闭背景音乐
        /// </summary>
        public void CloseBackGroundMusic()
        {
            mBackGroudMusic.enabled = false;
        }

        /// <summary>
        /// 背景音乐
        /// </summary>
        public void PlayMainBackgroundMusic()
        {
            // Sound id 501 is looked up in the sounds config. A missing resource leaves the clip
            // null.
            string path = ConfigSoundsManager.Instance.GetSoundResNameByID(501);
            AudioClip clip = Resources.Load("Sounds/" + path) as AudioClip;
            // Replacing the clip and calling Play starts the new music from its beginning.
            mBackGroudMusic.GetComponent<AudioSource>().clip = clip;
            mBackGroudMusic.GetComponent<AudioSource>().Play();
        }

        /// <summary>
        /// 包厢背景音乐
        /// </summary>
        public void PlaySngSelectBackGroundMusic()
        {
            // Works like PlayMainBackgroundMusic but uses sound id 38.
            string path = ConfigSoundsManager.Instance.GetSoundResNameByID(38);
            AudioClip clip = Resources.Load("Sounds/" + path) as AudioClip;
            mBackGroudMusic.GetComponent<AudioSource>().clip = clip;
            mBackGroudMusic.GetComponent<AudioSource>().Play();
        }
        /// <summary>
        /// 调节音效音量
        /// </summary>
        public void SoundEffectVolume(float volume)
        {
            // Clamped the same way as the music volume.
            mSoundEffect.volume = Mathf.Clamp(volume, 0f, 1f);
        }

        /// <summary>
        /// 打开音效
        /// </summary>
        public void OpenSoundEffect()
        {
            mSoundEffect.enabled = true;
        }

        /// <summary>
        /// 关闭音效
        /// </summary>
        public void CloseSoundEffect()
        {
            mSoundEffect.enabled = false;
        }
         #endregion
    }
}
