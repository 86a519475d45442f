/*
 * Expands or collapses the mail detail view by placing two widgets and playing their height tweens
 * forward or in reverse.
 */
using UnityEngine;

public class MailDetailHeightTween : MonoBehaviour
{
	public TweenHeight DetailTweenHeight;
	//mail_item_details_non_attachment_widget
	public GameObject DetailWidget;
	public UILabel ContentLabel;
	// Use this for initialization
	void Start()
	{
	}

	/// <summary>
	/// 是否播放邮件具体内容Tween
	/// </summary>
	/// <param name="isPlay"></param>
	public void MailDetailTweenIsPlay(bool isPlay)
	{
		// False moves the tween object down and plays both tweens forward. True restores the upper
		// positions and plays both tweens in reverse.
		if (isPlay == false)
		{
			DetailTweenHeight.gameObject.transform.localPosition = new UnityEngine.Vector3(7f, -3f, 0f);
			DetailTweenHeight.PlayForward();
			DetailWidget.transform.localPosition = new UnityEngine.Vector3(0f, 129f, 0f);
			ContentLabel.GetComponent<TweenHeight>().PlayForward();
		}
		else
		{
			DetailTweenHeight.gameObject.transform.localPosition = new UnityEngine.Vector3(7f, 146f, 0f);
			DetailTweenHeight.PlayReverse();
			DetailWidget.transform.localPosition = UnityEngine.Vector3.zero;
			ContentLabel.GetComponent<TweenHeight>().PlayReverse();
		}
	}
}
