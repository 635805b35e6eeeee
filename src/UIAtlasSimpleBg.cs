using System;
using UnityEngine;
using AssemblyCSharp;

/// <summary>
/// Sprite of a module atlas given by url (UrlManager.ModuleAtlasPath: "atlas path?sprite name"):
/// the atlas is loaded, then the sprite shown. A size of 1 by 1 means the sprite's own size.
/// </summary>
public class UIAtlasSimpleBg : UISprite
{
	private string _url = "";
	private int sizeW = 1;
	private int sizeH = 1;

	public string Url {
		get { return _url; }
		set {
			if (SimpleBgUtil.takeUrl (ref _url, value))
				load ();
		}
	}

	/// <summary>Width given to setSize (the shown width once the sprite sets it).</summary>
	public int w {
		get { return sizeW == 1 && sizeH == 1 ? width : sizeW; }
	}

	private void load ()
	{
		if (_url == "")
			return;
		int q = _url.IndexOf ('?');
		string atlasUrl = q < 0 ? _url : _url.Substring (0, q);
		LoadManager.getInstance ().LoadModuleResource (atlasUrl, onAtlasLoaded, _url, onAtlasError, null, 2);
	}

	private void onAtlasLoaded (LoadParam param)
	{
		// a reply for an older url is dropped
		if (this == null || _url != (string)param.customParam)
			return;
		int q = _url.IndexOf ('?');
		atlas = param.uiatlas;
		spriteName = q < 0 ? "" : _url.Substring (q + 1);
		SimpleBgUtil.applySize (this, sizeW, sizeH, 1);
	}

	/// <summary>Without its atlas the sprite is still named, as a blank one.</summary>
	private void onAtlasError (LoadRequest request)
	{
		if (this == null || _url == "")
			return;
		int q = _url.IndexOf ('?');
		spriteName = q < 0 ? "" : _url.Substring (q + 1);
	}

	/// <summary>1 by 1 is the sprite's own size; setLocation, setDepth and setGray are in SimpleBgUtil.</summary>
	public void setSize (int w, int h)
	{
		sizeW = w;
		sizeH = h;
		SimpleBgUtil.applySize (this, w, h, 1);
	}

	/// <summary>Shows a sprite of an atlas already loaded.</summary>
	public void setUIAtlas (UIAtlas uiAtlas, string sprite)
	{
		_url = "";
		atlas = uiAtlas;
		spriteName = sprite;
		SimpleBgUtil.applySize (this, sizeW, sizeH, 1);
	}

	public void SetLocScale (float x, float y, float z = 1f)
	{
		transform.localScale = new Vector3 (x, y, z);
	}

	public void setPivot (UIWidget.Pivot p)
	{
		pivot = p;
	}

	public void Unload ()
	{
		_url = "";
		atlas = null;
		spriteName = null;
	}

	public void Clean ()
	{
		Unload ();
	}
}
