/*
 * Downloads a server XML list of asset bundle entries, compares each entry's version with the
 * bundles the AssetBundleManager already holds, and fetches only new or changed bundles through
 * Unity's WWW cache. startDownLoad resets the progress and error fields and starts a chain of
 * coroutines: DownLoadServerAssetBundleXml parses the list, then DownLoadRes fetches each needed
 * bundle in turn and updates CurrentTotalDownLoad and CurrentDownLoadFileName for callers that
 * poll progress. Bundles of Type 2 also have their text fetched and passed to a config manager
 * chosen by UseType, in separate coroutines that DownLoadRes does not wait for. The new list is
 * written to the manager's AssetBundlesXml, and its resource list is reinitialised, only when no
 * bundle failed.
 */
namespace Framework {
	using System.Collections;
	using System.Collections.Generic;
	using System.Text;
	using System.Xml;

	using UnityEngine;

	using Framework.OSAbstract;

	using Framework.Unity;

	using Assets.Scripts.Manager.Config;

	public class UtilWWWDownLoad : MonoSingletonAsGameObject<UtilWWWDownLoad> {
		/// <summary>
		/// Counts the bundles started so far in DownLoadRes. It is incremented before each request,
		/// so the file in progress is included.
		/// </summary>
		public int CurrentTotalDownLoad;
		public string CurrentDownLoadFileName = string.Empty;

		/// <summary>
		/// Reports the size of the pending list. The setter ignores any value, so this count
		/// changes only through mNeedDownFiles.
		/// </summary>
		public int NeedTotalDownLoad {
			get { return mNeedDownFiles.Count; }
			set {
			}
		}
		public bool isDownLoading;

		public bool DownLoadWithError;
		public string DownLoadErrorInfo;

		/// <summary>
		/// Holds every entry parsed from the server list, whether it needs downloading or not. This
		/// is the list written to disk after a run with no errors.
		/// </summary>
		List<AssetBundleData> NewAssetBundleXmlList = new List<AssetBundleData>();

		/// <summary>
		/// Holds only the entries whose ID is missing locally or whose version differs. DownLoadRes
		/// walks this list in order.
		/// </summary>
		List<AssetBundleData> mNeedDownFiles = new List<AssetBundleData>();

		private void Awake() {
			gameObject.name = "UtilWWWDownLoadManager";
		}

		/// <summary>
		/// Adopts the caller's list object as the pending list rather than copying it, so a later
		/// startDownLoad clears that same list.
		/// </summary>
		public void Init(List<AssetBundleData> AssetBundleDataList) {
			mNeedDownFiles.Clear();
			mNeedDownFiles = AssetBundleDataList;
		}

		public void addDownLoadData(AssetBundleData data) {
			mNeedDownFiles.Add(data);
		}

		/// <summary>
		/// 1.开始下载serverAssetBundleXml
		/// </summary>
		/// <param name="ServerAssetBundleConfigXmlUrl"></param>
		public void startDownLoad(string ServerAssetBundleConfigXmlUrl) {
			CurrentTotalDownLoad = 0;

			DownLoadWithError = false;
			DownLoadErrorInfo = null;


			isDownLoading = true;

			// Both lists are cleared before the coroutine starts, so a repeated run does not
			// append to the entries of the previous run.
			mNeedDownFiles.Clear();
			NewAssetBundleXmlList.Clear();

			StartCoroutine(DownLoadServerAssetBundleXml(ServerAssetBundleConfigXmlUrl));

			Singleton<CSysLog>.Instance.Write(SysLogLevel.DEBUG, "开始下载热更新资源配置文件 serverXmlPath=" + ServerAssetBundleConfigXmlUrl);
		}

		/// <summary>
		/// 2.下载asserBundles
		/// </summary>
		/// <param name="ServerAssetBundleConfigXmlUrl"></param>
		/// <returns></returns>
		private IEnumerator DownLoadServerAssetBundleXml(string ServerAssetBundleConfigXmlUrl) {
			WWW www = new WWW(ServerAssetBundleConfigXmlUrl);
			yield return www;

			Singleton<CSysLog>.Instance.Write(SysLogLevel.DEBUG, "DownLoadServerAssetBundleXml");
			// A WWW error on the list aborts the whole run: no bundles are fetched, and
			// isDownLoading drops to false.
			if (string.IsNullOrEmpty(www.error)) {
				string assetbundleConfigStr = Encoding.UTF8.GetString(Encoding.UTF8.GetBytes(www.text));
				Singleton<CSysLog>.Instance.Write(SysLogLevel.DEBUG, string.Format("获取到服务器的资源文件配置信息为:{0}, xml配置文本为:{1}", ServerAssetBundleConfigXmlUrl, assetbundleConfigStr));

				XmlDocument xmlDoc = new XmlDocument();
				// With no resolver set, external DTDs or entities named in the server XML are not
				// fetched.
				xmlDoc.XmlResolver = null;
				xmlDoc.LoadXml(assetbundleConfigStr);
				// Each element under the root becomes one AssetBundleData. Version, Type and
				// UseType must parse as integers, or int.Parse throws and the coroutine stops.
				XmlElement ChildNode = UtilXmlSerializer.NextElement(xmlDoc.DocumentElement.FirstChild);
				while (ChildNode != null) {
					AssetBundleData data = new AssetBundleData();
					data.ID = ChildNode.GetAttribute("ID");
					data.FileName = ChildNode.GetAttribute("FileName");
					data.Version = int.Parse(ChildNode.GetAttribute("Version"));
					data.Type = int.Parse(ChildNode.GetAttribute("Type"));
					data.UseType = int.Parse(ChildNode.GetAttribute("UseType"));
					data.ServerUrl = ChildNode.GetAttribute("ServerUrl");
					data.ExtendedData = ChildNode.GetAttribute("ExtendedData");
					data.Explain = ChildNode.GetAttribute("Explain");

					NewAssetBundleXmlList.Add(data);

					// Example: with a local entry "a" at Version 3 and a server Version of 4, the
					// entry is queued for download. Equal versions skip the download, but the
					// entry still goes into NewAssetBundleXmlList.
					if (!MonoSingletonAsGameObject<AssetBundleManager>.Instance.assetBundleDataMap.ContainsKey(data.ID) || MonoSingletonAsGameObject<AssetBundleManager>.Instance.assetBundleDataMap[data.ID].Version != data.Version) {//如果本地没有，或版本号不一样
						mNeedDownFiles.Add(data);
					}

					ChildNode = UtilXmlSerializer.NextElement(ChildNode.NextSibling);
				}

				StartCoroutine(DownLoadRes());
			} else {
				DownLoadWithError = true;
				DownLoadErrorInfo = GetDownLoadErrorMsg();
				isDownLoading = false;
				Singleton<CSysLog>.Instance.Write(SysLogLevel.DEBUG, string.Format("获取到服务器的资源文件配置信息出错,error:{0}", www.error.ToString()));
			}
			www.Dispose();
		}

		private IEnumerator DownLoadRes() {
			Singleton<CSysLog>.Instance.Write(SysLogLevel.DEBUG, "mNeedDownFiles.Count=" + mNeedDownFiles.Count);

			for (int i = 0; i < mNeedDownFiles.Count; i++) {
				AssetBundleData data = mNeedDownFiles[i];
				// The URL is a plain concatenation, so ServerUrl must end with its own separator.
				string serverUrl = data.ServerUrl + data.FileName;
				CurrentDownLoadFileName = data.FileName;
				CurrentTotalDownLoad++;

				// Passing the version lets Unity's cache return a stored copy for the same URL and
				// version, and download again when the version changes.
				WWW www = WWW.LoadFromCacheOrDownload(serverUrl, data.Version);
				yield return www;

				// A failed file sets the error flag, but the loop continues with the next file.
				if (!string.IsNullOrEmpty(www.error)) {
					DownLoadWithError = true;
					DownLoadErrorInfo = GetDownLoadErrorMsg();
					Singleton<CSysLog>.Instance.Write(SysLogLevel.DEBUG, string.Format("下载文件{0}出错,error:{1}", data.FileName, www.error.ToString()));
				} else {
					if (null != www.assetBundle) {
						// Only the bundle object is released here; the fetch was needed to fill
						// the cache, and loaded assets are kept.
						www.assetBundle.Unload(false);
					}

					// The text read starts as its own coroutine, so config managers may load after
					// isDownLoading has already turned false.
					if (data.Type == 2) { // xml需要读取出来
						GetServerXmlText(data);
					}
				}
				www.Dispose();
			}
            

			yield return new WaitForSeconds(0.5f);

			isDownLoading = false;

			// When any file failed, the stored list and the resource data are left as they were.
			if (!DownLoadWithError) {
				Singleton<UtilXmlSerializer>.Instance.SerializerXmlToFile<List<AssetBundleData>>(MonoSingletonAsGameObject<AssetBundleManager>.Instance.AssetBundlesXml, NewAssetBundleXmlList);
				MonoSingletonAsGameObject<AssetBundleManager>.Instance.InitResourceDataList();
			}
		}

		/// <summary>
		/// 读取xml文件内容
		/// </summary>
		/// <param name="data"></param>
		public void GetServerXmlText(AssetBundleData data) {
			StartCoroutine(ReadServerXmlText(data));
		}

		/// <summary>
		/// Downloads the entry's URL as text without the cache and hands it to the config manager
		/// that matches UseType 1 to 20. Any other UseType loads nothing, but the text is still
		/// logged.
		/// </summary>
		public IEnumerator ReadServerXmlText(AssetBundleData data) {
			string serverConfigXmlUrl = data.ServerUrl + data.FileName;
			int version = data.Version;
			WWW www = new WWW(serverConfigXmlUrl);
			yield return www;

			if (string.IsNullOrEmpty(www.error)) {
				string serverXmlText = Encoding.UTF8.GetString(Encoding.UTF8.GetBytes(www.text));

				if (data.UseType == 1) {//任务
					Singleton<ConfigTaskManager>.Instance.LoadServerXmlWithText(serverXmlText);
				} else if (data.UseType == 2) { //签到
					Singleton<ConfigSignManager>.Instance.LoadServerXmlWithText(serverXmlText);
				} else if (data.UseType == 3) {//活动
					Singleton<ConfigActivityManager>.Instance.LoadServerXmlWithText(serverXmlText);
				} else if (data.UseType == 4) {//广告
					Singleton<ConfigAdvertisementManager>.Instance.LoadServerXmlWithText(serverXmlText);
				} else if (data.UseType == 5) { // 公告
					Singleton<ConfigTipBoxManager>.Instance.LoadServerXmlWithText(serverXmlText);
				} else if (data.UseType == 6) {// 更新ip地址
					Singleton<ConfigServerIPManager>.Instance.LoadServerXmlWithText(serverXmlText);
				} else if (data.UseType == 7) { //更新老的充值活动配置
					Singleton<ConfigRechargeManager>.Instance.LoadServerXmlWithText(serverXmlText);
				}else if (data.UseType == 8) {//更新的公告
					Singleton<ConfigAnnouncementManager>.Instance.LoadServerXmlWithText(serverXmlText);
				}else if (data.UseType == 9) {//更新的Tips提示
					Singleton<ConfigTipsManager>.Instance.LoadServerXmlWithText(serverXmlText);
				}else if (data.UseType == 10) { //更新商城道具
					Singleton<ConfigItemListManager>.Instance.LoadServerXmlWithText(serverXmlText);
				}else if (data.UseType == 11) { //更新商城组合道具
					Singleton<ConfigShopListManager>.Instance.LoadServerXmlWithText(serverXmlText);
				}else if (data.UseType == 12) { //更新创建角色
					Singleton<ConfigCreateRoleManager>.Instance.LoadServerXmlWithText(serverXmlText);
				}else if (data.UseType == 13) { //更新表情列表
					Singleton<ConfigEmoListDataManager>.Instance.LoadServerXmlWithText(serverXmlText);
				}else if (data.UseType == 14) { //更新VIP功能权限
					Singleton<ConfigVIPPowersManager>.Instance.LoadServerXmlWithText(serverXmlText);
				}else if (data.UseType == 15) { //更新快速聊天内容
					Singleton<ConfigQuickChatManager>.Instance.LoadServerXmlWithText(serverXmlText);
				}else if (data.UseType == 16) { //更新新手奖励奖品内容
					Singleton<ConfigRewardDataManager>.Instance.LoadServerXmlWithText(serverXmlText);
				}else if (data.UseType == 17) { //各种Txt文本
					Singleton<ConfigTxtManager>.Instance.LoadServerXmlWithText(serverXmlText);
				}else if (data.UseType == 18) { //各种自定义房间类型
					Singleton<ConfigCustomRoomManager>.Instance.LoadServerXmlWithText(serverXmlText);
				}else if (data.UseType == 19) { //版本控制
					Singleton<ConfigVersionControlManager>.Instance.LoadServerXmlWithText(serverXmlText);
				}else if (data.UseType == 20) { //转盘格子配置
					Singleton<ConfigAwardManager>.Instance.LoadServerXmlWithText(serverXmlText);
				}

				Singleton<CSysLog>.Instance.Write(SysLogLevel.DEBUG, string.Format("获取到服务器的资源文件配置信息为:{0}, xml配置文本为:{1}", serverConfigXmlUrl, serverXmlText));
			} else {
				Singleton<CSysLog>.Instance.Write(SysLogLevel.DEBUG, string.Format("获取到服务器的资源文件配置信息出错,error:{0}", www.error.ToString()));
			}
			www.Dispose();
		}

		/// <summary>
		/// Picks a message for the current Localization language. Any language other than the three
		/// listed gives an empty string.
		/// </summary>
		private string GetDownLoadErrorMsg() {
			string msg = string.Empty;

			string language = Localization.language;

			if (language == "Chinese") {
				msg = "更新资源错误，请重试！";
			} else if (language == "Traditional") {
				msg = "更新資源設定檔錯誤，請重試！";
			} else if (language == "English") {
				msg = "Configs have some mistakes while updating. Please try again...";
			}

			return msg;
		}
	}
}
