/*
 * Spawns one effect prefab from Resources under EffectRootGo and removes it three seconds later.
 * BeginIconEffect replaces any running instance and resets the timer. Update counts the timer down
 * every frame and destroys the instance once the timer drops below zero.
 */
using UnityEngine;
using System;
using Framework;


public class GlobalEffectTootManager : MonoSingleton<GlobalEffectTootManager>
{

    public GameObject EffectRootGo;
    private GameObject IconEffectGo;
    private float IconEffectTime = 3;
    void OnEnable()
    {
    }

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // The timer keeps falling even when no instance exists. BeginIconEffect sets it back to 3
        // before spawning.
        IconEffectTime -= Time.deltaTime;
        if (null != IconEffectGo && IconEffectTime < 0)
        {
            DestroyImmediate(IconEffectGo);
            IconEffectGo = null;
        }
    }

    void OnDisable()
    {
    }

    public void BeginIconEffect()
    {
        if (null != EffectRootGo)
        {

            //这里是第一次，当所以要判断是否已经初始化，如果未初始化则无需移除预制
            DestroyImmediate(IconEffectGo);
            IconEffectGo = null;

        }
        IconEffectTime = 3;
        UnityEngine.Object obj = Resources.Load("Effect/DiaoJinBi");
        IconEffectGo = GameObject.Instantiate(obj) as GameObject;
        IconEffectGo.transform.parent = EffectRootGo.transform;
        IconEffectGo.transform.localPosition = Vector3.zero;
        IconEffectGo.transform.localScale = Vector3.one;
        IconEffectGo.transform.localEulerAngles = Vector3.zero;
    }


}
