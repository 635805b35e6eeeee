using System;
using UnityEngine;
using AssemblyCSharp;

/// <summary>
/// Background picture loaded from an image url into a texture; a size of 0 by 0 takes the
/// picture's own size. loadOverFun hears when the picture is shown.
/// </summary>
public class SimpleBg : UITexture
{
	public delegate void loadCompleteCallback (string url);

	public loadCompleteCallback loadOverFun;

	private string _url = "";
	private int sizeW;
	private int sizeH;

	public string Url {
		get { return _url; }
		set {
			if (SimpleBgUtil.takeUrl (ref _url, value) && _url != "")
				LoadManager.getInstance ().LoadImg (_url, onLoaded, _url, null, null, 2);
		}
	}

	private void onLoaded (LoadParam param)
	{
		// a reply for an older url is dropped
		if (this == null || _url != (string)param.customParam)
			return;
		mainTexture = param.texture2d;
		SimpleBgUtil.applySize (this, sizeW, sizeH, 0);
		if (loadOverFun != null)
			loadOverFun (_url);
	}

	/// <summary>0 by 0 is the picture's own size; setLocation, setDepth and setGray are in SimpleBgUtil.</summary>
	public void setSize (int w, int h)
	{
		sizeW = w;
		sizeH = h;
		SimpleBgUtil.applySize (this, w, h, 0);
	}

	public void Unload ()
	{
		_url = "";
		mainTexture = null;
	}
}
