/*
 * Drives a three-page advertisement carousel on the recommend tab and hides the shared page-index
 * controls while it is shown. A countdown in Update moves to the next advert when it runs out, and
 * clicking an advert button centres that page. Every centre event from UICenterOnChild selects the
 * matching toggle, restarts the countdown and moves one texture so a neighbour always sits beside
 * the centred one, which makes the strip loop. AdvButtons and AdvTextures are matched by index,
 * and the index arithmetic wraps over three pages.
 */
using Assets.Scripts.Manager.Common;
using Assets.Scripts.Scenes.Main.PopWidget.Common;
using lobby;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Assets.Scripts.Scenes.Main.PopWidget.Shop
{
	public class RecommendWidget : ShopWidgetBase
	{
		private const float cAutoScrollAdvTimer = 30f; //每张广告停留30秒

		//广告条按钮列表
		public List<UIToggle> AdvButtons;
		public GameObject AdvGrid;
		public List<UITexture> AdvTextures;

		/// <summary>
		/// Seconds left before the next automatic scroll. It is restarted on click and on every
		/// centre event. Once it goes negative it stays idle until restarted.
		/// </summary>
		float mAutoScrollAdvTimer;

		private TabManagerWidget mTabManagerWidget;
		void Awake()
		{
			mTabManagerWidget = NGUITools.FindInParents<TabManagerWidget>(transform);
		}

		private void OnEnable()
		{
			// Hides the page controls that ClothWidget and PropertyWidget switch on when they are
			// enabled.
			mTabManagerWidget.PageIndexData.transform.parent.gameObject.SetActive(false);
		}

		void Start()
		{
			mAutoScrollAdvTimer = cAutoScrollAdvTimer;
			mTabManagerWidget.PageIndexData.transform.parent.gameObject.SetActive(false);
			AddEvent();
		}

		private void AddEvent()
		{
			foreach (var item in AdvButtons)
			{
				UIEventListener.Get(item.gameObject).onClick = OnAdvButtonClick;
			}

			UICenterOnChild centerOnChild = AdvGrid.GetComponent<UICenterOnChild>();
			centerOnChild.onCenter += OnCenterCallback;
		}


		// Update is called once per frame
		void Update()
		{
			AutoScrollAdv();
		}

		void OnAdvButtonClick(GameObject sender)
		{
			SystemSoundManager.Instance.PlaySoundEffect(502);
			UICenterOnChild centerOnChild = AdvGrid.GetComponent<UICenterOnChild>();
			if (sender.Equals(AdvButtons[0].gameObject))
			{
				centerOnChild.CenterOn(AdvTextures[0].transform);
			}
			else if (sender.Equals(AdvButtons[1].gameObject))
			{
				centerOnChild.CenterOn(AdvTextures[1].transform);
			}
			else if (sender.Equals(AdvButtons[2].gameObject))
			{
				centerOnChild.CenterOn(AdvTextures[2].transform);
			}
			// Restarts the countdown so a manual choice is not overridden right away.
			mAutoScrollAdvTimer = cAutoScrollAdvTimer;
		}

		void AutoScrollAdv()
		{
			// Counts down only while non-negative. When it first drops below zero it centres the
			// next texture, then waits for OnCenterCallback to restart it.
			if (mAutoScrollAdvTimer >= 0)
			{
				mAutoScrollAdvTimer -= Time.deltaTime;
				if (mAutoScrollAdvTimer < 0)
				{
					UICenterOnChild centerOnChild = AdvGrid.GetComponent<UICenterOnChild>();
					// If nothing is centred yet, the lookup finds no match and returns 0.
					int index = GetNextAdvPageIndex(centerOnChild.centeredObject);
					centerOnChild.CenterOn(AdvTextures[index].transform);
				}
				
			}

		}

		void OnCenterCallback(GameObject centeredObject)
		{
			// A centred object that is not one of the textures maps to index 0.
			int index = GetCurrentAdvPageIndex(centeredObject);
			AdvButtons[index].value = true;
			mAutoScrollAdvTimer = cAutoScrollAdvTimer;
			LoopScrollView(centeredObject);
		}

		/// <summary>
		/// Checks the slots one nextPageThreshold to the right and to the left of the centred
		/// texture. If no texture sits in the right slot, the next texture moves there; otherwise,
		/// if the left slot is empty, the previous texture moves there. For example, with the
		/// centre at x=1200 and a threshold of 600, an empty slot at 1800 receives the next
		/// texture.
		/// </summary>
		void LoopScrollView(GameObject centeredObject)
		{
			UICenterOnChild centerOnChild = AdvGrid.GetComponent<UICenterOnChild>();
			float nextCenteredObjectX = centeredObject.transform.localPosition.x + centerOnChild.nextPageThreshold;
			float previousCenteredObjectX = centeredObject.transform.localPosition.x - centerOnChild.nextPageThreshold;
			if (IsNeedMove(nextCenteredObjectX))
			{
				int moveIndex = GetNextAdvPageIndex(centerOnChild.centeredObject);
				AdvTextures[moveIndex].transform.localPosition = new Vector3(
				nextCenteredObjectX,
				AdvTextures[moveIndex].transform.localPosition.y,
				AdvTextures[moveIndex].transform.localPosition.z);
			}
			else if (IsNeedMove(previousCenteredObjectX))
			{
				int moveIndex = GetPreviousAdvPageIndex(centerOnChild.centeredObject);
				AdvTextures[moveIndex].transform.localPosition = new Vector3(
				previousCenteredObjectX,
				AdvTextures[moveIndex].transform.localPosition.y,
				AdvTextures[moveIndex].transform.localPosition.z);
			}
		}

		/// <summary>
		/// Returns true when no texture's x approximately equals the given x, which means that slot
		/// is empty.
		/// </summary>
		bool IsNeedMove(float x)
		{
			for (int i = 0; i < AdvTextures.Count; ++i)
			{
				if (Mathf.Approximately(AdvTextures[i].transform.localPosition.x, x))
				{
					return false;
				}
			}

			return true;
		}

		int GetCurrentAdvPageIndex(GameObject adv)
		{
			for (int i = 0; i < AdvTextures.Count; ++i)
			{
				if (AdvTextures[i].gameObject.Equals(adv))
				{
					return i;
				}
			}
			return 0;
		}

		int GetNextAdvPageIndex(GameObject adv)
		{

			for (int i = 0; i < AdvTextures.Count; ++i)
			{
				if (AdvTextures[i].gameObject.Equals(adv))
				{
					// Wraps forward over three pages: index 2 gives 0.
					return (i + 1) % 3;
				}
			}
			return 0;
		}

		int GetPreviousAdvPageIndex(GameObject adv)
		{
			for (int i = 0; i < AdvTextures.Count; ++i)
			{
				if (AdvTextures[i].gameObject.Equals(adv))
				{
					// Adding 2 modulo 3 steps back one page with wrap-around: index 0 gives 2.
					return (i + 2) % 3;
				}
			}
			return 0;
		}
	}
}
