/*
 * Watches the slider on this object. Below half, it shows the warning object and pulses both
 * sprites between white and the warning color; above half, it hides the warning and restores
 * white. At exactly 0.5 the last state stays, and disabling always restores white.
 */
using UnityEngine;

public class GameSceneWaitProgress : MonoBehaviour {

    private UISlider mSelfSlider;
    public UISprite background_progress;
    public UISprite player_info_sprite;
    public Color SpriteOverColor;
    public GameObject Warning;

    // Use this for initialization
    void OnEnable()
    {
        mSelfSlider = gameObject.transform.GetComponent<UISlider>();
    }

    void OnDisable()
    {
        StopWarning();
    }

    void Start()
    {
    }

    void Update()
    {
        if (mSelfSlider.value > 0.5f)
        {
            StopWarning();
        }
        else if (mSelfSlider.value < 0.5f && mSelfSlider.gameObject.activeSelf)
        {
            BeginWarning();
        }
    }

    private void StopWarning()
    {
        Warning.SetActive(false);
        background_progress.color = Color.white;
        player_info_sprite.color = Color.white;
    }

    private void BeginWarning()
    {
        Warning.SetActive(true);
        // PingPong over Time.time runs 0→1→0 every two seconds, so the tint fades to the warning
        // color and back.
        background_progress.color = Color.Lerp(Color.white, SpriteOverColor, Mathf.PingPong(Time.time, 1));
        player_info_sprite.color = Color.Lerp(Color.white, SpriteOverColor, Mathf.PingPong(Time.time, 1));
    }
}
