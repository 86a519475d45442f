/*
 * Lets the player choose how to pay for a recharge whose request string is stored in rechargexml.
 * The first screen offers Google Pay or Mol payment; choosing Mol swaps to a second screen with
 * two Mol variants, and its exit button swaps back. Each of the three payment buttons passes the
 * same stored string to the matching AndroidManager call.
 */
using UnityEngine;
using Assets.Scripts.Manager.Config;
using Assets.Scripts.Manager.Android;
using Assets.Scripts.Manager.Common;
using Framework;

public class SelectRechargePanel : MonoBehaviour
{

    public GameObject ExitButton;
    public GameObject ExitSelectMolButton;

    public GameObject GooglePayButton;
    public GameObject MolpayButton;

    public GameObject MolpayMoneyButton;
    public GameObject MolpayVirtualButton;

    public GameObject SelectMolType;
    public GameObject SelectPayType;

    /// <summary>
    /// Static and shared: RechargeItem writes it on each buy click, and it stays empty until then.
    /// </summary>
    public static string rechargexml = "";

    void Start()
    {
        // Handlers are wired in Start, so they are registered only on the first activation.
        UIEventListener.Get(ExitButton).onClick = OnExitButtonClick;
        UIEventListener.Get(GooglePayButton).onClick = OnGooglePayButtonClick;
        UIEventListener.Get(MolpayButton).onClick = OnMolpayButtonClick;
        UIEventListener.Get(MolpayMoneyButton).onClick = OnMolpayMoneyButtonClick;
        UIEventListener.Get(MolpayVirtualButton).onClick = OnMolpayVirtualButtonClick;
        UIEventListener.Get(ExitSelectMolButton).onClick = OnExitMolSelectButtonClick;

    }

    private void OnExitMolSelectButtonClick(GameObject go)
    {
        SelectMolType.SetActive(false);
        SelectPayType.SetActive(true);
    }

    void Update()
    {

    }

    private void OnExitButtonClick(GameObject go)
    {
        MonoSingletonAsGameObject<SystemSoundManager>.Instance.PlaySoundEffect(503);
        // Only hides the panel; rechargexml keeps the last value.
        gameObject.SetActive(false);
    }
    private void OnGooglePayButtonClick(GameObject go)
    {
        MonoSingletonAsGameObject<SystemSoundManager>.Instance.PlaySoundEffect(503);
        MonoSingleton<AndroidManager>.Instance.OpenGooglePay(rechargexml);
    }

    private void OnMolpayButtonClick(GameObject go)
    {

        MonoSingletonAsGameObject<SystemSoundManager>.Instance.PlaySoundEffect(503);
        SelectMolType.SetActive(true);
        SelectPayType.SetActive(false);
    }

    private void OnMolpayMoneyButtonClick(GameObject go)
    {
        MonoSingletonAsGameObject<SystemSoundManager>.Instance.PlaySoundEffect(503);
        MonoSingleton<AndroidManager>.Instance.OpenMolpayMoney(rechargexml);
    }

    private void OnMolpayVirtualButtonClick(GameObject go)
    {
        MonoSingletonAsGameObject<SystemSoundManager>.Instance.PlaySoundEffect(503);
        MonoSingleton<AndroidManager>.Instance.OpenMolpayVirtual(rechargexml);
    }
}
