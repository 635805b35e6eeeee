using System;
using UnityEngine;
using AssemblyCSharp;

/// <summary>
/// Item icon: shows the item's icon from the tool icon atlas (its url), its count, a bind mark
/// and a grid behind; a click opens the item's detail by cellType.
/// </summary>
public class ToolImage : UIAtlasImage, IToolImage
{
	/// <summary>Open type given to ItemDetailUtil on a click; below 0: no detail.</summary>
	public int cellType = 0;
	public bool can_click = true;
	public bool isCountLabelShow = true;
	public bool isBgImageShow = true;
	/// <summary>The icon takes the pack cell size instead of the size set.</summary>
	public bool usePackSize = true;

	protected int baseDepth = 0;
	protected UILabel countLabel;

	private IToolVO _value;
	private bool _showItemCount = true;
	private bool _showSingleGrid = true;
	private bool _showBind = false;
	private bool _isGray = false;
	private bool _isLock = false;
	private bool _isSpecialGrid = false;
	private string needCountText = null;
	private UISprite gridBg;
	private UISprite bindSprite;
	private UISprite lockSprite;
	private bool hasColliderPro = false;
	private Vector3 colliderCenter;
	private Vector3 colliderSize;

	public IToolVO Value {
		get { return _value; }
		set {
			_value = value;
			SetValue (value);
		}
	}

	public int counts {
		get { return _value != null ? _value.counts : 0; }
		set {
			if (_value != null)
				_value.counts = value;
			needCountText = null;
			UpdateImage ();
		}
	}

	public bool showItemCount {
		get { return _showItemCount; }
		set { _showItemCount = value; UpdateImage (); }
	}

	public bool ShowSingleGrid {
		get { return _showSingleGrid; }
		set { _showSingleGrid = value; UpdateImage (); }
	}

	public bool showBind {
		get { return _showBind; }
		set { _showBind = value; UpdateImage (); }
	}

	public bool isGray {
		get { return _isGray; }
	}

	protected override void createChildren ()
	{
		base.createChildren ();
		gridBg = UICreate.createUISprite (gameObject, "single_grid");
		gridBg.name = "grid";
		countLabel = UICreate.createLabel (gameObject, "", 0, 0, 100, 30, 18);
		countLabel.name = "count";
		countLabel.pivot = UIWidget.Pivot.BottomRight;
		countLabel.effectStyle = UILabel.Effect.Outline;
		bindSprite = UICreate.createUISprite (gameObject, "bind");
		bindSprite.name = "bindImage";
		lockSprite = UICreate.createUISprite (gameObject, "lock");
		lockSprite.name = "lockImage";
		setPackImageDepth (baseDepth);
		setToGray (_isGray);
		changeSize ();
		UpdateImage ();
	}

	protected override int iconW { get { return usePackSize ? PackUtil.packImageWidth : w; } }
	protected override int iconH { get { return usePackSize ? PackUtil.packImageHeight : h; } }

	protected override void changeSize ()
	{
		base.changeSize ();
		if (gridBg != null)
			gridBg.SetDimensions (PackUtil.packBgWidth, PackUtil.packBgHeight);
		if (countLabel != null)
			countLabel.transform.localPosition = new Vector3 (w / 2f - 4f, -h / 2f + 4f, -2f);
		if (bindSprite != null)
			bindSprite.transform.localPosition = new Vector3 (-w / 2f + 10f, -h / 2f + 10f, -2f);
		if (hasColliderPro && boxCollider != null) {
			boxCollider.center = colliderCenter;
			boxCollider.size = colliderSize;
		}
	}

	protected override void SetValue (IToolVO data)
	{
		base.SetValue (data);
		needCountText = null;
		if (data == null || string.IsNullOrEmpty (data.url))
			Unload ();
		else
			Url = data.url;
		UpdateImage ();
	}

	/// <summary>Shows the count, the grid, the bind and lock marks as the item and flags say.</summary>
	public void UpdateImage ()
	{
		if (countLabel == null)
			return;
		if (needCountText != null)
			countLabel.text = needCountText;
		else
			countLabel.text = _value != null && _value.counts > 1 ? _value.counts.ToString () : "";
		countLabel.gameObject.SetActive (_showItemCount && isCountLabelShow && _value != null);
		gridBg.gameObject.SetActive (_showSingleGrid && isBgImageShow && !_isSpecialGrid);
		bindSprite.gameObject.SetActive (_showBind && _value != null && _value.bind == ToolUtil.USE_BIND);
		lockSprite.gameObject.SetActive (_isLock);
	}

	/// <summary>Shows "have/need", red while there are fewer than needed.</summary>
	public void SetNeedCount (int have, int need)
	{
		needCountText = (have < need ? "[ff0000]" : "[00ff00]") + have + "[-]/" + need;
		UpdateImage ();
	}

	public virtual void setPackImageDepth (int d)
	{
		baseDepth = d;
		setDepth (d + 1);
		if (gridBg != null)
			gridBg.depth = d;
		if (bindSprite != null)
			bindSprite.depth = d + 2;
		if (lockSprite != null)
			lockSprite.depth = d + 2;
		if (countLabel != null)
			countLabel.depth = d + 3;
	}

	public void setBoxColliderPro (Vector3 center, Vector3 size)
	{
		hasColliderPro = true;
		colliderCenter = center;
		colliderSize = size;
		if (boxCollider != null) {
			boxCollider.center = center;
			boxCollider.size = size;
		}
	}

	/// <summary>A special slot shows its own background instead of the plain grid.</summary>
	public void ResetGrid (bool special)
	{
		_isSpecialGrid = special;
		UpdateImage ();
	}

	public void setToGray (bool gray)
	{
		_isGray = gray;
		setIconGray (gray);
	}

	public void LockTool (bool isLock)
	{
		_isLock = isLock;
		UpdateImage ();
	}

	/// <summary>A click on the icon (the toolkit's click message): opens the item's detail when it may be clicked.</summary>
	public void OnClick ()
	{
		if (!can_click || _value == null || cellType < 0)
			return;
		clickEquip ();
	}

	protected virtual void clickEquip ()
	{
		ToolVO vo = _value as ToolVO;
		if (vo != null)
			ItemDetailUtil.openDetail (cellType, vo);
	}

	public override void Clean ()
	{
		_value = null;
		needCountText = null;
		Unload ();
		UpdateImage ();
	}
}
