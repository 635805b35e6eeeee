/*
 * Tracks one URL download and every caller waiting on it, with each AddRequester call storing one
 * set of callbacks. LoadManager starts the WWW through Load and then polls Check once per OnFrame.
 * Check returns 0 while downloading and fires progress callbacks, or 1 when done. It returns 2 on
 * error, timeout or an empty image, after firing the error callbacks. On success the manager
 * builds a LoadParam and calls CompleteCallBack. referenceCount counts the requesters that asked
 * to save, except for atlases, which stay at 1.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace AssemblyCSharp
{
	public class LoadRequest
	{
		//请求超时
		public static int TIME_OUT_FRAMES = 300;
		//资源类型
		public LoadFileType fileType;
		//资源链接
		public string requestURl;
		//优先级
		public int priority;
		//下载线程优先级
		public ThreadPriority threadPriority;
		//请求者队列
		List<Requester> requestersList;
		//Unity提供的WWW请求对象
		private WWW www;
		public WWW wwwObj {
			get {
				return this.www;
			}
			private set {
				this.www = value;
			}
		}
	
		//是否超时
		private bool timeOut;
		public bool isTimeOut {
			get {
				return this.timeOut;
			}
			private set {
				this.timeOut = value;
			}
		}

		//是否需要缓存
		private bool saveRes;
		public bool isSaveRes {
			get {
				return this.saveRes;
			}
			private set {
				this.saveRes = value;
			}
		}

		//请求个数
		private int refCount;
		public int referenceCount {
			get {
				return this.refCount;
			}
			private set {
				this.refCount = value;
			}
		}

		//已检测的帧数
		private int frame = 0;

		public LoadRequest (string url, LoadFileType type, int priority)
		{
			this.requestURl = url;
			this.fileType = type;
			this.requestersList = new List<Requester> ();
			this.priority = priority;
			this.threadPriority = ThreadPriority.Normal;
		}

		//添加请求这
		public void AddRequester (DownCompleteDelegate completeFun,
		                          object customParam = null,
		                          bool isSaveRes = true,
		                          ErrorDelegate errorFun = null,
		                          ProcessDelegate proFun = null)
		{
			Requester request = new Requester ();
			request.completeFun = completeFun;
			request.customParam = customParam;
			request.errorFun = errorFun;
			request.processFun = proFun;
			request.isSaveRes = isSaveRes;
			// Duplicates are caught only against the first requester's callback, so the same
			// callback added later is stored again.
			if (requestersList.Count > 0 && requestersList [0].completeFun == completeFun)
				return;
			requestersList.Add (request);
			// Once any requester asks to save, isSaveRes stays true for the whole request.
			if (isSaveRes) {
				this.isSaveRes = true; 
				referenceCount += 1;
			}
			// Atlases are pinned to one reference, however many requesters join.
			if (fileType == LoadFileType.ATLAS)
				referenceCount = 1;
		}

		//移除请求者
		public bool DelRequester (DownCompleteDelegate completeFun)
		{
			// Removes only the first matching entry, and decrements the count if that requester
			// was saving. Returns true whenever no requesters are left, even if nothing matched.
			for (int i = 0; i < requestersList.Count; i++) {
				Requester request = requestersList [i];
				if (request.completeFun == completeFun) {
					if (request.isSaveRes) {
						referenceCount -= 1;
					}
					requestersList.RemoveAt (i);
					break;
				}
			}
			return requestersList.Count < 1;
		}

		//开始请求
		public void Load ()
		{
			wwwObj = new WWW (requestURl);
			wwwObj.threadPriority = threadPriority;
		}

		//请求放到manager的onframe方法里检测是否加载完毕
		public int Check ()
		{
			frame++;
			//如果加载完毕返回1，失败返回2，继续加载返回0
			if (wwwObj.error != null) {
				DebugManager.Log (requestURl + " load error: " + wwwObj.error);
			} else if (frame > TIME_OUT_FRAMES) {
				//如果加载时间超过10s，则处理超时回调 返回 2
				isTimeOut = true;
				DebugManager.Log (requestURl + " load out time!");
				// The timed-out WWW is disposed here, so the manager must not read it afterwards.
				wwwObj.Dispose ();
			} else if (wwwObj.isDone && fileType == LoadFileType.IMG && wwwObj.size == 0) {
				DebugManager.Log (requestURl + " size:0");
			} else {
				if (wwwObj.isDone) {
					return 1;
				} else {
					//处理进度回调
					ProcessCallBack ();
					return 0;
				}
			}
			ErrorCallBack ();
			return 2;
		}

		void ErrorCallBack ()
		{
			// Error callbacks run in reverse order of registration.
			for (int i = requestersList.Count - 1; i >= 0 ; i--) {
				if (requestersList [i].errorFun != null) {
					try {
						requestersList [i].errorFun (this);
					} catch (Exception e) {
						DebugManager.Log (requestURl + "  " + requestersList [i].errorFun + " exception : " + e.StackTrace);
					}
				}
			}
		}

		void ProcessCallBack ()
		{
			foreach (Requester request in requestersList) {
				if (request.processFun != null) {
					try {
						request.processFun (wwwObj.progress, wwwObj.bytesDownloaded);
					} catch (Exception e) {
						DebugManager.Log (requestURl + " exception : " + e.StackTrace);
					}
				}
			}
		}

		public delegate
		void DownCompleteDelegate (LoadParam param);
		public delegate
		void ErrorDelegate (LoadRequest request);
		public delegate
		void ProcessDelegate (float processValue, int fileTotalSize = 0);
		struct Requester
		{
			public DownCompleteDelegate completeFun;
			public ErrorDelegate errorFun;
			public ProcessDelegate processFun;
			public object customParam;
			public bool isSaveRes;
		}

		public void CompleteCallBack (LoadParam loadParam)
		{
			foreach (Requester request in requestersList) {
				if (request.completeFun != null) {
					try {
						//这里有个坑，如果是C#的类中定义的方式如果是静态方法CompleteCallBack的target会为null，如果是Object的方法则target是对应的Object
						if (request.completeFun.Target == null && !request.completeFun.Method.IsStatic) {
							if (request.isSaveRes)
								loadParam.referenceCount--;
							DebugManager.Log (requestURl + " CompleteCallBack " + request.completeFun.Method + " fail! GameObject has been deleted!");
							continue;
						}
						// Every requester sees its own customParam on the shared param during its
						// own call.
						loadParam.customParam = request.customParam;
						request.completeFun (loadParam);
					} catch (Exception e) {
						Debug.LogError (requestURl + " exception : \n" + e.Message + "\n" + e.StackTrace);
						DebugManager.Log (requestURl + " exception : \n" + e.Message + "\n" + e.StackTrace);
					}
				}
			}
		}
	}
}
