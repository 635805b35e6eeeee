/*
 * Holds one loaded resource for a URL, along with its type, its reference count and the current
 * caller's customParam. Only the field that matches fileType is filled, and Destroy unloads just
 * the asset bundle while keeping objects already taken from it.
 */
using System;
using UnityEngine;

namespace AssemblyCSharp
{
	public class LoadParam
	{
		//资源Url
		public string url;
		//下载文件类型
		public LoadFileType fileType;
		//帧数，用于判断资源被残几桢
		public int frame;
		//引用计数
		public int referenceCount = 1;
		//定制化参数
		public object customParam;

		//下载的资源
		public Texture2D texture2d;
		public string text;
		public AssetBundle assetbundle;
		public AudioClip audioClip;
		public UnityEngine.Object mainAsset;
		public UIAtlas uiatlas;
		public UIFont font;

		public byte[] byteArr;

		public bool isTool = false;
		public void Destroy ()
		{
			if (assetbundle != null) {
				assetbundle.Unload (false);
			}
		}
	}
}
