/*
 * Flashes a child Light each time the role's animation controller fires OnAnimationCallBack:
 * DOTween raises the intensity to 0.2 over 0.1 s, then fades it to 0 over 0.5 s. The controller is
 * reached through the parent's BonesRoot.Root. On the first enable RootObj is still null, so Start
 * subscribes; on later enables OnEnable subscribes, and OnDisable unsubscribes.
 */
using UnityEngine;
using DG.Tweening;
using Assets.Scripts.Scenes.Animation;
public class RolePhoneLight : MonoBehaviour
{
    private Light MyLight;
    private GameObject RootObj;

    private void Start()
    {
        RootObj = transform.parent.gameObject.GetComponent<BonesRoot>().Root;

        MyLight = transform.GetChild(0).gameObject.GetComponent<Light>();

        RoleAnimationControler mRoleAnimationControler = RootObj.GetComponent<RoleAnimationControler>();

        mRoleAnimationControler.OnAnimationCallBack += AnimationMeth;
    }

    private void OnEnable()
    {
        if (RootObj == null) return;

        RoleAnimationControler mRoleAnimationControler = RootObj.GetComponent<RoleAnimationControler>();

        mRoleAnimationControler.OnAnimationCallBack += AnimationMeth;
    }

    private void AnimationMeth()
    {
        MyLight.DOIntensity(0.2f, 0.1f).OnComplete(() =>
        {
            MyLight.DOIntensity(0, 0.5f);
        });
    }
    private void OnDisable()
    {
        RoleAnimationControler mRoleAnimationControler = RootObj.GetComponent<RoleAnimationControler>();

        mRoleAnimationControler.OnAnimationCallBack -= AnimationMeth;
    }
}
