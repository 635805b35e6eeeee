using UnityEngine;
using AssemblyCSharp;

/// <summary>
/// Image whose picture is a sprite of a module atlas (its url from UrlManager.ModuleAtlasPath)
/// instead of a loaded texture; it clicks and sizes as an Image.
/// </summary>
public class UIAtlasImage : Image
{
	protected UIAtlasSimpleBg icon;
	private int iconDepth = 0;

	protected override void createChildren ()
	{
		base.createChildren ();
		texture.gameObject.SetActive (false);
		createIcon ();
	}

	private void createIcon ()
	{
		if (icon != null)
			return;
		icon = UICreate.createUIAtlasSimpleBg (gameObject, "", 0f, 0f, iconW, iconH, -1f);
		icon.name = "icon";
		icon.depth = iconDepth;
	}

	/// <summary>Size of the sprite shown.</summary>
	protected virtual int iconW { get { return w; } }
	protected virtual int iconH { get { return h; } }

	protected override void LoadUrl (string url)
	{
		if (texture == null)
			return;
		createIcon ();
		if (string.IsNullOrEmpty (url))
			icon.Unload ();
		else
			icon.Url = url;
	}

	protected override void changeSize ()
	{
		base.changeSize ();
		if (icon != null)
			icon.setSize (iconW, iconH);
	}

	public new void setDepth (int d)
	{
		base.setDepth (d);
		iconDepth = d;
		if (icon != null)
			icon.depth = d;
	}

	public void setIconGray (bool gray)
	{
		if (icon != null)
			icon.setGray (gray);
	}

	protected override void Unload ()
	{
		base.Unload ();
		if (icon != null)
			icon.Unload ();
	}

	public new virtual void Clean ()
	{
		Unload ();
	}
}
