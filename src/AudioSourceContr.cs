using Assets.Scripts.Manager.Common;
using UnityEngine;

/// <summary>
/// 声效播放，主要用于场景中，调用SetActive(true)方法时，自动播放声效
/// </summary>
public class AudioSourceContr : MonoBehaviour
{
    /// <summary>
    /// 声效1
    /// </summary>
    public AudioClip Audio1;
    /// <summary>
    /// 声效1延时
    /// </summary>
    public float Delay1;

    /// <summary>
    /// 声效2
    /// </summary>
    public AudioClip Audio2;
    /// <summary>
    /// 声效2延时
    /// </summary>
    public float Delay2;

    /// <summary>
    /// 唯一播放器对象
    /// </summary>
    private AudioSource AudioSources;
    // Use this for initialization
    void Start()
    {
        if (gameObject.GetComponent<AudioSource>() == null)
        {
            AudioSources = gameObject.AddComponent<AudioSource>();
            AudioSources.playOnAwake = false;//是否自动播放（解决声效播放问题，很重要），多声效问题
        }
        else
        {
            AudioSources = gameObject.GetComponent<AudioSource>();
        }

        if (FindObjectOfType<AudioListener>() == null)
        {
            gameObject.AddComponent<AudioListener>();
        }


        AudioSources.volume = Framework.Singleton<SystemSettingManager>.Instance.YinXiaoVolum;//控制音量
        AudioSources.clip = Audio1;//声效1

        AudioSources.Stop();
        int dd = Audio1.frequency;

        AudioSources.PlayDelayed(Delay1);

        if (Audio2 != null)//如果有声效2 则额外添加一个播放器
        {
            AudioSource _audi = gameObject.AddComponent<AudioSource>();
            _audi.volume = Framework.Singleton<SystemSettingManager>.Instance.YinXiaoVolum;
            _audi.clip = Audio2;
            _audi.Stop();
            _audi.PlayDelayed(Delay2);
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
}
