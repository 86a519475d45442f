using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

/// <summary>
/// 亮牌翻牌动画
/// </summary>
public class PokerAnimatoin : MonoBehaviour
{
	/// <summary>
	/// 下一步
	/// </summary>
	public delegate void Next();
	/// <summary>
	/// 动画播放时间
	/// </summary>
    public float AnimationTime = 1;
	private Transform mChildObj;
	/// <summary>
	/// 牌型动画结束
	/// </summary>
	private Next mCachedCallback;
    public List<EventDelegate> ed = new List<EventDelegate>();
	// Use this for initialization
	void Start ()
	{
	}

	/// <summary>
	/// 开始动画
	/// </summary>
	public void StartPlay()
	{
        mCachedCallback = (Next)System.Delegate.CreateDelegate(typeof(Next), ed[0].target, ed[0].methodName);
        Sequence sequence = DOTween.Sequence();
		sequence.Append(mChildObj.GetChild(0).gameObject.GetComponent<MeshRenderer>().material.DOColor(new Color(1, 1, 1, 1), 0.3f));
        sequence.Append(mChildObj.DOLocalRotate(Vector3.zero, AnimationTime).SetEase(Ease.OutSine).OnComplete(AnimationOver));
    }

	
	private void AnimationOver()
	{
        if (mCachedCallback != null)
        {
            mCachedCallback();
        }

	}

	[ContextMenu("Test")]
	private void Test()
	{
		StartPlay ();
	}
	// Update is called once per frame
	void Update () {
		
	}
}
