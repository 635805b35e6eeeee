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
	private int sizeW = 0;
	private int sizeH = 0;

	public string Url {
		get { return _url; }
		set {
			if (value == null || value == _url)
				return;
			_url = value;
			if (_url != "")
				LoadManager.getInstance ().LoadImg (_url, onLoaded, _url, null, null, 2);
		}
	}

	private void onLoaded (LoadParam param)
	{
		// a reply for an older url is dropped
		if (this == null || _url != (string)param.customParam)
			return;
		mainTexture = param.texture2d;
		applySize ();
		if (loadOverFun != null)
			loadOverFun (_url);
	}

	private void applySize ()
	{
		if (sizeW == 0 && sizeH == 0)
			MakePixelPerfect ();
		else
			SetDimensions (sizeW, sizeH);
	}

	public void setSize (int w, int h)
	{
		sizeW = w;
		sizeH = h;
		applySize ();
	}

	public void setLocation (float x, float y, float z = 0f)
	{
		transform.localPosition = new Vector3 (x, y, z);
	}

	public void setDepth (int d)
	{
		depth = d;
	}

	/// <summary>Gray is drawn by the gray shader, which reads a red of 0.</summary>
	public void setGray (bool isGray)
	{
		color = isGray ? new Color (0f, 1f, 1f, 1f) : Color.white;
	}

	public void Unload ()
	{
		_url = "";
		mainTexture = null;
	}
}
