/*
 * Queues, caches and hands out resource downloads by URL. Load does one of four things: it serves
 * a cached LoadParam, attaches the caller to a request that is loading or waiting, starts a new
 * LoadRequest at once, or parks the new request in one of three priority lists. OnFrame must be
 * called every frame. It polls the running requests and turns one finished download per call into
 * a LoadParam through HandleResource. It caches that LoadParam when any requester asked to save,
 * fires the callbacks and promotes the next waiting URL. The three dictionaries and priorityList
 * share state, and a URL normally sits in only one of waitForLoading, loading or completedLoad.
 * The RemoveResource methods count references down and unload cached entries.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.Security.Cryptography;

namespace AssemblyCSharp
{
	public class LoadManager
	{
		/// <summary>
		/// Priorities run from 1 to this value, and the index into priorityList is the priority
		/// minus one. A larger number is served first.
		/// </summary>
		public const int MAX_PRIORITY_LEVEL = 3;
		/// <summary>
		/// Created on first access of Instance. The constructor is private, so this is the only
		/// instance the class makes.
		/// </summary>
		private static LoadManager instance = null;

		public static LoadManager Instance {
			get {
				if (instance == null) {
					instance = new LoadManager ();
				}
				return instance;
			}
		}

		/// <summary>
		/// True while loading holds requests. OnFrame returns at once while this is false, so Load
		/// sets it before starting a download.
		/// </summary>
		public bool isLoading = false;
		//最大并发请求数
		public int MAX_REQUEST_NUM = 3;
		//清理delay
		public int CLEAN_DELAY = 2 * 60;

		//等待Load的Request Map
		Dictionary<string, LoadRequest> waitForLoading = new Dictionary<string, LoadRequest> ();
		//正在Load的Request Map
		Dictionary<string, LoadRequest> loading = new Dictionary<string, LoadRequest> ();
		//已经Loaded的Map
		Dictionary<string, LoadParam> completedLoad = new Dictionary<string, LoadParam> ();
		//以优先级分类的等待加载的list
		List<string>[] priorityList = new List<string>[MAX_PRIORITY_LEVEL];

		/// <summary>
		/// Scratch out targets reused across methods. OnFrame and the two-argument RemoveResource
		/// set requestTemp back to null when they finish.
		/// </summary>
		LoadRequest requestTemp;
		LoadParam paramTemp;

		private LoadManager ()
		{
		}

		/// <summary>
		/// 资源加载
		/// </summary>
		/// <param name="fileType">加载资源类型</param>
		/// <param name="url">资源路径</param>
		/// <param name="completeFun">下载完成回调</param>
		/// <param name="errorFun">出错回调</param>
		/// <param name="proFun">下载进度回调</param>
		/// <param name="priority">优先级1，2，3</param>
		public LoadRequest Load (LoadFileType fileType,
		                         string url,
		                         LoadRequest.DownCompleteDelegate completeFun,
		                         object customParam = null,
		                         bool isSavaRes = true,
		                         LoadRequest.ErrorDelegate errorFun = null,
		                         LoadRequest.ProcessDelegate proFun = null,
		                         int priority = 2)
		{
			// Returns null for an empty url and also on a cache hit, because request is only
			// assigned in the loading, waiting and new branches.
			if (string.IsNullOrEmpty (url)) {
				return null;
			}
			// Clamps priority into 1..3 so it can index priorityList. For example, 5 becomes 3 and
			// 0 becomes 1.
			if (priority > MAX_PRIORITY_LEVEL) {
				priority = MAX_PRIORITY_LEVEL;
			} else if (priority < 1) {
				priority = 1;
			}

			LoadRequest request = null;
			//如果已经加载完成的map中已经包含该url，直接取出资源
			if (completedLoad.TryGetValue (url, out paramTemp)) {
				// Atlases keep a reference count of 1, so one RemoveResource frees them. Other
				// types gain one reference for each cache hit.
				if (paramTemp.fileType != LoadFileType.ATLAS) {
					paramTemp.referenceCount += 1;
				}
				// The cached param is shared, so it carries only the latest caller's customParam,
				// and that value is meaningful only during this callback.
				paramTemp.customParam = customParam;
				try {
					// A cache hit calls back synchronously, before Load returns.
					completeFun (paramTemp);
				} catch (Exception e) {
					DebugManager.Log (url + " exception : \n" + e.Message + "\n" + e.StackTrace);
				}
				//如果正在加载中的map中已包含该url，则将加载成功后的回调添加到request中
			} else if (loading.TryGetValue (url, out request)) {
				// A request that is already downloading ignores the new priority.
				request.AddRequester (completeFun, customParam, isSavaRes, errorFun, proFun);
				//如果该url已在等待加载的map中包含，则将加载成功后的回调添加到request中
			} else if (waitForLoading.TryGetValue (url, out request)) {
				request.AddRequester (completeFun, customParam, isSavaRes, errorFun, proFun);
				//如果要加载的优先级比已有的高，则将Request放入高优先级的队列里
				if (priority > request.priority) {
					ImprovePriority (priority, request);
				}
			} else {
				request = new LoadRequest (url, fileType, priority);
				request.AddRequester (completeFun, customParam, isSavaRes, errorFun, proFun);
				//如果当前Loading的Request数小于最大并发数，则直接放入loading的map中，并开始下载，否则就将Request放入等待的map中，并对其按优先级进行分类
				if (CanLoad ()) {
					// OnFrame polls only while isLoading is true, so the flag is set before the
					// download starts.
					isLoading = true;
					loading.Add (url, request);
					request.Load ();
				} else {
					// AddNewLoadFromWaitting starts waiting requests later, taking them from the
					// highest non-empty priority list.
					waitForLoading.Add (url, request);
					AddIntoPriorityList (url, priority);
				}
			}
			return request;
		}
		private bool CanLoad ()
		{
			// Checked only when a request is created, so lowering MAX_REQUEST_NUM does not stop
			// downloads that are already running.
			return loading.Count < MAX_REQUEST_NUM;
		}

		/// <summary>
		/// LoadManager 逻辑处理方法，需放到mono的onframe方法里调用
		/// </summary>
		public void OnFrame ()
		{
			//并未处理中
			if (!isLoading) {
				return;
			}

			// Check returns 0 while downloading, 1 on success, and 2 on error, timeout or an empty
			// image.
			int checkReturn = -1;
			//循环loading中的加载对象
			foreach (KeyValuePair<string, LoadRequest> item in loading) {
				// The loop stops after the first finished request, because loading is changed
				// inside the foreach and another MoveNext would throw. At most one request
				// finishes per OnFrame call, and the rest wait for later frames.
				requestTemp = item.Value;
				checkReturn = requestTemp.Check ();
				//如果加载完成，则将loaded方法返回的结果放入completeLoad的map里
				//如果加载成功则处理成LoadParam并调用LoadRequest的回调
				if (checkReturn != 0) {
					//Remove the request out of loading.
					loading.Remove (requestTemp.requestURl);
					//Load has been success
					if (checkReturn == 1) {
						// HandleResource returns null when reading the asset threw. In that case
						// requesters get neither a complete callback nor an error callback.
						LoadParam param = HandleResource (requestTemp);
						if (param != null) {
							requestTemp.CompleteCallBack (param);
						}
					}
					//Add new Load
					AddNewLoadFromWaitting ();
					//Update Loading
					break;
				}
			}
			// Recomputed after a possible promotion, so a slot refilled from the waiting lists
			// keeps polling active.
			isLoading = loading.Count > 0;
			requestTemp = null;
		}

		private void AddNewLoadFromWaitting ()
		{
			//Add new load
			if (waitForLoading.Count > 0) {
				// Scans index 2 down to 0, so priority 3 URLs start first. Within one level the
				// oldest URL, at index 0, goes first.
				for (int i = MAX_PRIORITY_LEVEL - 1; i >= 0; i--) {
					if (priorityList [i] != null && priorityList [i].Count > 0) {
						string url = priorityList [i] [0];
						priorityList [i].RemoveAt (0);

						// A URL that is no longer waiting is dropped from the list, and nothing
						// starts on this call.
						if (waitForLoading.TryGetValue (url, out requestTemp)) {
							requestTemp = waitForLoading [url];
							waitForLoading.Remove (url);
							loading.Add (url, requestTemp);
							requestTemp.Load ();
						}
						// Only one request is promoted per call, matching the one slot freed.
						break;
					}
				}
			}
		}

		private void AddIntoPriorityList (string url, int priority)
		{
			// Turns priority 1..3 into index 0..2. The list for a level is created the first time
			// it is used.
			priority--;
			if (priorityList [priority] == null) {
				priorityList [priority] = new List<string> ();
			}
			priorityList [priority].Add (url);
		}

		private void ImprovePriority (int priority, LoadRequest request)
		{
			//刷新之前的优先级队列
			priorityList [request.priority - 1].Remove (request.requestURl);
			// The URL was taken out of its old level list first, so it sits in exactly one list.
			request.priority = priority;
			AddIntoPriorityList (request.requestURl, priority);
		}

		/// <summary>
		/// 处理加载好的资源
		/// </summary>
		private LoadParam HandleResource (LoadRequest request)
		{
			// Starts from the request's reference count, which is the number of requesters that
			// asked to save.
			LoadParam param = new LoadParam ();
			param.url = request.requestURl;
			param.fileType = request.fileType;
			param.referenceCount = request.referenceCount;

			try {
				WWW www = request.wwwObj;

				switch (param.fileType) {
				//IMAGE类资源
				case LoadFileType.IMG:
					param.texture2d = www.texture;
					// Compress(false) compresses the texture at normal quality to reduce its
					// memory use.
					param.texture2d.Compress (false);
					break;
				case LoadFileType.BINARY:
					param.byteArr = www.bytes;
					break;
				//文本信息
				case LoadFileType.TXT:
					param.text = www.text;
					break;

				case LoadFileType.JSON:
					param.text = www.text.Trim ();
					break;
				//场景资源文件
				case LoadFileType.UNITY3D:
					// The scene bundle stays loaded, and LoadParam.Destroy unloads it when the
					// entry is removed.
					param.assetbundle = www.assetBundle;
					break;
				//图集资源文件
				case LoadFileType.ATLAS:
					// An atlas is held with one reference, whatever the number of requesters.
					param.referenceCount = 1;
					// Takes the UIAtlas from the first GameObject in the bundle. Unload(false)
					// then releases the bundle but keeps the objects already loaded from it.
					UnityEngine.Object[] all = www.assetBundle.LoadAll ();
					for (int i = 0; i < all.Length; i++) {
						if (all [i] is GameObject) {
							param.uiatlas = (all [i] as GameObject).GetComponent<UIAtlas> ();
							break;
						}
					}
					www.assetBundle.Unload (false);
					break;
				//模型文件
				case LoadFileType.FBX:
					// The bundle is kept loaded, and only its main asset is exposed.
					param.mainAsset = www.assetBundle.mainAsset;
					break;
				//音频文件
				case LoadFileType.AUDIO:
					// Takes the first AudioClip in the bundle. If there is none, audioClip stays
					// null and the param is still delivered.
					all = www.assetBundle.LoadAll ();
					for (int i = 0; i < all.Length; i++) {
						if (all [i] is AudioClip) {
							param.audioClip = all [i] as AudioClip;
							break;
						}
					}
					www.assetBundle.Unload (false);
					break;
				//字体资源文件
				case LoadFileType.FONT:
					// Takes the UIFont from the first Transform found. If there is none, font
					// stays null.
					all = www.assetBundle.LoadAll ();
					for (int i = 0; i < all.Length; i++) {
						if (all [i] is Transform) {
							param.font = (all [i] as Transform).GetComponent<UIFont> ();
							break;
						}
					}
					www.assetBundle.Unload (false);
					break;
				// An unhandled type still yields a param with no resource set, and that param is
				// cached and delivered.
				default:
					Debug.LogError ("未处理的资源类型:" + param.fileType);
					break;
				}
			} catch (Exception e) {
				// Any exception while reading the WWW or the bundle discards the result, and
				// nothing is cached.
				Debug.Log (request.requestURl + " exception: " + e.Message);
				return null;
			}
			// The request's isSaveRes is true if any requester asked to save, so one saving caller
			// caches the resource for everyone.
			if (request.isSaveRes) {
				//将处理完的资源放入complete的Map中
				completedLoad.Add (request.requestURl, param);
			}
			return param;
		}

		//移除资源
		public void RemoveResource (string url)
		{
			// Only cached entries are counted down, and an unknown url does nothing. For example,
			// a count of 2 becomes 1 and the entry stays. The next call reaches 0, and the entry
			// is destroyed and removed.
			bool isCanRemove = false;
			if (completedLoad.TryGetValue (url, out paramTemp)) {
				isCanRemove = (--paramTemp.referenceCount) < 1;
			}
			if (isCanRemove) {
				// uiatlas is cleared first, because Destroy only unloads the asset bundle.
				completedLoad [url].uiatlas = null;
				completedLoad [url].Destroy ();
				completedLoad.Remove (url);
			}
		}

		public void RemoveResourceNow (string url)
		{
			// Removes the cached entry whatever its reference count is.
			if (completedLoad.ContainsKey (url))
			{
				completedLoad [url].uiatlas = null;
				completedLoad [url].Destroy ();
				completedLoad.Remove (url);
			}
		}

		public void RemoveToolResource ()
		{
			// Tool entries are kept while any ToolImage object exists.
			UnityEngine.Object[] tig = UnityEngine.Object.FindObjectsOfType (typeof(ToolImage));
			if (tig.Length!=0)
				return;
			// Keys are collected first, because completedLoad cannot change while it is being
			// enumerated.
			List<string> removeList = new List<string>();
			foreach (KeyValuePair<string,LoadParam> k in completedLoad)
			{
				if (k.Value.isTool) removeList.Add(k.Key);
			}
			foreach (string r in removeList)
			{
				// Each tool entry must hold a uiatlas. Its texture is unloaded, but the entry does
				// not go through Destroy.
				Resources.UnloadAsset(completedLoad [r].uiatlas.texture);
				completedLoad.Remove(r);
			}
		}

		/// <summary>
		/// Cancels one caller. A cached entry is counted down as in RemoveResource. Otherwise the
		/// callback is removed from the waiting or loading request, and that request is dropped
		/// only when no requesters remain.
		/// </summary>
		public void RemoveResource (string url, LoadRequest.DownCompleteDelegate completeFun)
		{
			bool isCanRemove = false;
			if (completedLoad.TryGetValue (url, out paramTemp)) {
				isCanRemove = (--paramTemp.referenceCount) < 1;
			}
			if (isCanRemove) {
				completedLoad [url].Destroy ();
				completedLoad.Remove (url);
			} else if (waitForLoading.TryGetValue (url, out requestTemp)
				&& requestTemp.DelRequester (completeFun)) {
				// DelRequester removes the callback even when it returns false, so the remaining
				// requesters still get the download.
				waitForLoading.Remove (url);
				priorityList [requestTemp.priority - 1].Remove (url);
			} else if (loading.TryGetValue (url, out requestTemp)
				&& requestTemp.DelRequester (completeFun)) {
				loading.Remove (url);
				// Disposing the WWW ends the download, and the freed slot is refilled from the
				// waiting lists.
				requestTemp.wwwObj.Dispose ();
				AddNewLoadFromWaitting ();
			}
			requestTemp = null;
		}

		//切换场景调用，清除所有资源（除UIAtlas）
		public void RemoviAllResouces ()
		{
			// Keys that contain "uiatlas" survive. Every other cached entry is destroyed, whatever
			// its reference count.
			List<string> removeList = new List<string> ();
			foreach (KeyValuePair<string, LoadParam> pair in completedLoad) {
				if (pair.Key.IndexOf ("uiatlas") == -1)
					removeList.Add (pair.Key);
			}
			//Remove all
			foreach (string key in removeList) {
				completedLoad [key].Destroy ();
				completedLoad.Remove (key);
			}
			removeList.Clear ();

			RemoveToolResource ();
		}

		//释放没有使用的资源（强制释放）
		public static void UnloadUnusedAssets ()
		{
			// Calls Resources.UnloadUnusedAssets only while SDKInfo.AvailMemory is below 200.
			if (SDKInfo.AvailMemory < 200) {
				Resources.UnloadUnusedAssets ();
			}
		}

		//根据下载文件的类型判断是否需要强制释放某些资源
		private bool IsDelAtOnce (LoadFileType fileType)
		{
			// True for every type except ATLAS and UNITY3D.
			return fileType != LoadFileType.ATLAS
			&& fileType != LoadFileType.UNITY3D;
		}

		/// <summary>
		/// 兼容以前的接口
		/// </summary>
		public static LoadManager getInstance ()
		{
			return Instance;
		}

		public void addCompleteResource (LoadParam param)
		{
		}

		public void removeResource (string url)
		{
			RemoveResource (url);
		}

		/// <summary>
		/// Another name for MAX_REQUEST_NUM. Changing it affects only requests started afterwards.
		/// </summary>
		public int MAX_LOAD_REQUEST {
			set {
				MAX_REQUEST_NUM = value;
			}
			get {
				return MAX_REQUEST_NUM;
			}
		}

		public void resetLoad ()
		{
			// Sets concurrency to 2, one below the starting value of 3.
			MAX_LOAD_REQUEST = 2;
		}

		//加载图片类型
		public void LoadImg (string url, LoadRequest.DownCompleteDelegate completeFun, object customParam = null, LoadRequest.ErrorDelegate errorFunc = null, LoadRequest.ProcessDelegate proFunc = null, int priority = 2)
		{
			// Passes false for saving, so the image is not cached unless another requester of the
			// same URL asks to save.
			Load (LoadFileType.IMG, url, completeFun, customParam, false, errorFunc, proFunc, priority);
		}

		//文本文件，用于加载一些创建角色使用的名字库和视频名字库
		public void LoadTxt (string url, LoadRequest.DownCompleteDelegate completeFun, object customParam = null, LoadRequest.ErrorDelegate errorFunc = null, LoadRequest.ProcessDelegate proFunc = null, int priority = 2)
		{
			Load (LoadFileType.TXT, url, completeFun, customParam, true, errorFunc, proFunc, priority);
		}

		//加载打包好的场景文件
		public void LoadSceneUnity3d (string url, LoadRequest.DownCompleteDelegate completeFun, object customParam = null, LoadRequest.ErrorDelegate errorFunc = null, LoadRequest.ProcessDelegate proFunc = null, int priority = 2)
		{
			Load (LoadFileType.UNITY3D, url, completeFun, customParam, true, errorFunc, proFunc, priority);
		}

		//加载模块使用的资源
		public void LoadModuleResource (string url, LoadRequest.DownCompleteDelegate completeFun, object customParam = null, LoadRequest.ErrorDelegate errorFunc = null, LoadRequest.ProcessDelegate proFunc = null, int priority = 2)
		{
			// Module resources are loaded as atlases, with their fixed reference count of 1.
			Load (LoadFileType.ATLAS, url, completeFun, customParam, true, errorFunc, proFunc, priority);
		}

		//加载Json文本
		public void LoadJson (string url, LoadRequest.DownCompleteDelegate completeFun, object customParam = null, LoadRequest.ErrorDelegate errorFunc = null, LoadRequest.ProcessDelegate proFunc = null, int priority = 2)
		{
			Load (LoadFileType.JSON, url, completeFun, customParam, false, errorFunc, proFunc, priority);
		}

		//fbx的方式的模型文件
		public void LoadFbx (string url, LoadRequest.DownCompleteDelegate completeFun, object customParam = null, LoadRequest.ErrorDelegate errorFunc = null, LoadRequest.ProcessDelegate proFunc = null, int priority = 2)
		{
			Load (LoadFileType.FBX, url, completeFun, customParam, true, errorFunc, proFunc, priority);
		}

		public void LoadMpt (string url, LoadRequest.DownCompleteDelegate completeFun, object customParam = null, LoadRequest.ErrorDelegate errorFunc = null, LoadRequest.ProcessDelegate proFunc = null, int priority = 2)
		{
			// LoadMpt and LoadBackGround both deliver the raw bytes in byteArr.
			Load (LoadFileType.BINARY, url, completeFun, customParam, true, errorFunc, proFunc, priority);
		}

		public void LoadBackGround (string url, LoadRequest.DownCompleteDelegate completeFun, object customParam = null, LoadRequest.ErrorDelegate errorFunc = null, LoadRequest.ProcessDelegate proFunc = null, int priority = 2)
		{
			Load (LoadFileType.BINARY, url, completeFun, customParam, true, errorFunc, proFunc, priority);
		}

		public void LoadAudio (string url, LoadRequest.DownCompleteDelegate completeFun, object customParam = null, LoadRequest.ErrorDelegate errorFunc = null, LoadRequest.ProcessDelegate proFunc = null, int priority = 2)
		{
			Load (LoadFileType.AUDIO, url, completeFun, customParam, true, errorFunc, proFunc, priority);
		}

		public void LoadFont (string url, LoadRequest.DownCompleteDelegate completeFun, object customParam = null, LoadRequest.ErrorDelegate errorFunc = null, LoadRequest.ProcessDelegate proFunc = null, int priority = 2)
		{
			Load (LoadFileType.FONT, url, completeFun, customParam, true, errorFunc, proFunc, priority);
		}
	}
}
