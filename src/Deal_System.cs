using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
///<summary>
///直接发牌
///</summary>
public class Deal_System : MonoBehaviour {

	[SerializeField] public GameObject Poker;//实例化对象.  
	[SerializeField] public List<GameObject> AllPoint = new List<GameObject>();//发牌轨迹的散列点
	[SerializeField] public float AnimationTime = 0.5f;//发牌时间

	private List<GameObject> UserObj = new List<GameObject>();//储存玩家座位上的点. 需要最后销毁.


	private IEnumerator FristAnimation (){
		
		int index = 0;//为设置名称. 动画播放一遍播放完后会变0
		foreach (var item in AllPoint) {  
			GameObject newObj = (GameObject)GameObject.Instantiate (Poker);
			//实例化扑克出来后为Clone扑克设置父类
			newObj.transform.parent = this.transform;
			//修改其名称
			newObj.name = index+"";
			//下标累加 无下标会重命名
			index++;
			//扑克本地位置初始为原型位置
			newObj.transform.localPosition = Poker.transform.localPosition;
			//扑克本地大小归1
			newObj.transform.localScale = Vector3.one;
			//扑克本地欧拉角初始为原型欧拉角
			newObj.transform.localEulerAngles = Poker.transform.localEulerAngles;
			//DoTween方法 代表 目标  到达轨迹的一定的点 一定的时间 一定的模型
			newObj.transform.DOLocalMove (item.transform.localPosition, AnimationTime).SetEase (Ease.InOutCubic);
			newObj.transform.GetChild(0).gameObject.GetComponent<MeshRenderer>().material.DOColor (new Color (1, 1, 1, 0), AnimationTime).SetEase (Ease.InExpo);//动画灰白 设置为所有动画持续时间.
			//自身是牌对象 轨迹对象 一定时间 方向
			//自身欧拉角. 轨迹欧拉角. 动画持续时间. 位移方式

			UserObj.Add (newObj);//发牌完成后.. 并未销毁它 储存玩家座位 需要在结束动画销毁它.
			//如果是最后一个轨迹点.
			if(item.name == "Point12") {
				//开启动画旋转 完成后动画结束
				newObj.transform.DOLocalRotate (item.transform.localEulerAngles, AnimationTime).OnComplete (() => {
					AnimationOver (UserObj);
				});
				yield return null;
			}
			//开启动画旋转
			newObj.transform.DOLocalRotate (item.transform.localEulerAngles, AnimationTime);
			//等候时间由自身设置+循环顺序 以及形成倒计时. 
			yield return new WaitForSeconds (AnimationTime - 0.4f);
		}


		
	}

	/// <summary>
	/// 发牌动画结束 需在下回合动画初始前销毁场景.
	/// </summary>
	/// <param name="a">玩家接受座位的储存类.</param>
	private void AnimationOver(List<GameObject> a){
		foreach (var item in a) {
			//销毁玩家手里的所有对象.
			GameObject.DestroyImmediate (item);
		}
		a.Clear ();
		//自身失效
		this.gameObject.SetActive (false);
	}

	//面板激活
	private void OnEnable(){
		//协成方法Enumerator 开启动画  
		StartCoroutine (FristAnimation ());
	}




}
