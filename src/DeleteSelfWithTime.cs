/*
 * Destroys its own GameObject once a countdown drops below zero. The countdown is 2 seconds unless
 * SetDeleteSelfTime sets another value.
 */
using UnityEngine;

public class DeleteSelfWithTime : MonoBehaviour {
    //这个时间是由外部传进来，默认时间是2.
    private float deletTime = 2;
    void Start()
    {
    }

    void Update()
    {
        deletTime -= Time.deltaTime;
        if(deletTime < 0)
        {
            DestroyImmediate(this.gameObject);
        }
    }

    /// <summary>
    /// 设置删除自己的时间.
    /// </summary>
    /// <param name="deltime">Deltime.</param>
    public void SetDeleteSelfTime(float deltime)
    {
        // Replaces the remaining time, so a later call restarts the countdown from the new value.
        deletTime = deltime;
    }

}
