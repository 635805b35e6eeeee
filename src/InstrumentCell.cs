/*
 * Drag-list cell that shows one magic appliance: its name image, an effect, quality and property
 * text, an activation notice, and smelt and seal buttons. createChildren builds each widget once.
 * setData refills them from a Hashtable with the keys info, active, showSmeltTip, showSealTip and
 * index, and reuses the effect when the type is unchanged. The stored active flag and index are
 * read later by the button handlers, which put the index in InstrumentUtil.SelectIndex before
 * asking for a module to open.
 */
using System;
using UnityEngine;
using Proto;
using System.Collections;
using AssemblyCSharp;
using Object = UnityEngine.Object;

public class InstrumentCell : DragListCell 
{
	public ProtoMagicAppliancesInfo info;
	private UIEffect instrument;
	
	private UIAtlasSimpleBg titleBg;
	private UIAtlasSimpleBg itemBg;
	private UIAtlasSimpleBg nameImage;

	private UISprite smeltTip;
	private UISprite sealTip;

	private BoxCollider boxCollider;

	private UILabel lblProperty;
	private UILabel lblQuality;
	private UILabel lblInactive;

	private Button btnSmelt;
	private Button btnSeal;

	/// <summary>
	/// Set by setData. It drives the buttons' enable state, and both click handlers check it again.
	/// </summary>
	private bool active;

	private bool showSmeltTip;
	private bool showSealTip;

	/// <summary>
	/// Item position taken from the data; a button click copies it to InstrumentUtil.SelectIndex.
	/// </summary>
	private int index;

	/// <summary>
	/// Type shown by the previous setData call, compared to skip reloading the effect when the type
	/// has not changed.
	/// </summary>
	private int type;

	public override void clean()
	{
		base.clean ();
	}

	protected override void createChildren()
	{
		UISprite baseboard = UICreate.createUISprite(gameObject, "defaultBaseboard3", 0, 9f);
		baseboard.SetDimensions (295, 418);
		// The collider is 300x475, larger than the 295x418 baseboard, so clicks and drags on the
		// whole card are caught.
		boxCollider = NGUITools.AddWidgetCollider(gameObject);
		boxCollider.center = Vector3.zero;
		boxCollider.size = new Vector3(284 + 16, 418 + 57);

		UISprite titleBg1 = UICreate.createUISprite(gameObject, "titleBg1"
		                                            , 0f, 192f, null, null);
		titleBg1.SetDimensions(284 - 14, 40);
		titleBg1.depth = 1;
		
		// The event listener and UIDragPanelContents let drags that start on the card reach the
		// owning drag panel.
		UIEventListener.Get(gameObject);
		gameObject.AddComponent<UIDragPanelContents>();
		// Created at a 1x1 placeholder size; setData swaps its url and calls MakePixelPerfect to
		// fit the loaded image.
		nameImage = UICreate.createUIAtlasSimpleBg(gameObject, UrlManager.ModuleAtlasPath("instrument", "dun_name", "uiatlas")
		                            , 0, 191, 1, 1, 0);
		nameImage.depth = titleBg1.depth + 1;
		
		titleBg = UICreate.createUIAtlasSimpleBg(gameObject, UrlManager.ModuleAtlasPath("instrument", "bg", "uiatlas"),
		                                         0, -78, 1, 1, 0);
		titleBg.setDepth(1);
		// With a bottom pivot the background grows upward from y -126, so setData can make it
		// taller for extra property lines.
		titleBg.pivot = UIWidget.Pivot.Bottom;
		titleBg.SetDimensions(284, 60);
		titleBg.setLocation(0, -126, 0);
		
		lblQuality = UICreate.createLabel(this.gameObject, 
		                                  LanUtil.getValue(112000), 
		                                  71, 190, 100, 30, 20);
		lblQuality.fontSize = 18;		                                 
		lblQuality.effectStyle = UILabel.Effect.None;
		lblQuality.depth = titleBg1.depth + 5;
		
		lblProperty = UICreate.createLabel(this.gameObject, 
		                                   "", 
		                                   0, 0, 100, 30, 20);
		lblProperty.effectStyle = UILabel.Effect.None;
		lblProperty.depth = titleBg1.depth + 5;
		lblProperty.pivot = UIWidget.Pivot.BottomLeft;
		lblProperty.spacingY = 1;
		lblProperty.transform.localPosition = new Vector3(-90, -(280-137), -115);
		
		lblInactive = UICreate.createLabel(this.gameObject, 
		                                   "", 
		                                   0, -(280-155), 150, 30, 20);
		lblInactive.pivot = UIWidget.Pivot.Bottom;
		lblInactive.color = new Color32(250, 59, 21, 255);
		lblInactive.effectColor = new Color32(98, 52, 16, 255);
		lblInactive.effectStyle = UILabel.Effect.Outline;
		lblInactive.depth = titleBg1.depth + 5;
		lblInactive.spacingY = 5;
		lblInactive.transform.localPosition = new Vector3(0, -(280-155), 150);

		btnSmelt = UICreate.createButton(this.gameObject, LanUtil.getValue(112006),
				-70, -161, 125, 60, 24);
		btnSmelt.effectStyle ( UILabel.Effect.None, Color.white);
		                                     
		btnSmelt.setDepth(2);
		btnSmelt.onClick = this.onSmeltClick;
		
		btnSeal = UICreate.createButton(this.gameObject, LanUtil.getValue(112007),
				70, -161, 125, 60, 24);
		btnSeal.effectStyle ( UILabel.Effect.None, Color.white);
		                                     
		btnSeal.setDepth(2);
		btnSeal.onClick = this.onSealClick;
		
		// The tip icons are children of the buttons, so they move with them. setData shows or
		// hides each one.
		this.smeltTip = UICreate.createUISprite(btnSmelt.gameObject,
		                        "tipsIcon", 58, 24);
		this.smeltTip.depth = titleBg1.depth + 2;

		this.sealTip = UICreate.createUISprite(btnSeal.gameObject,
		                        "tipsIcon", 58, 24);
		this.sealTip.depth = titleBg1.depth + 2;
	}

	
	/// <summary>
	/// Expects a Hashtable holding a ProtoMagicAppliancesInfo under info. Config keys are built
	/// from the type; for example, type 3 reads "3.name" and "3.srcId".
	/// </summary>
	protected override void setData(object obj)
	{
		Hashtable data = obj as Hashtable;
		
		info = data["info"] as ProtoMagicAppliancesInfo;
		string path = JsonUtil.getString(InstrumentUtil.getConfig(), info.type + ".name");
		this.nameImage.Url = UrlManager.ModuleAtlasPath("instrument", path + "_name", "uiatlas");
		nameImage.MakePixelPerfect();

		string srcId = JsonUtil.getString(InstrumentUtil.getConfig(), info.type + ".srcId");
		// The effect is created on the first call only. Later calls change its url only when the
		// type differs from the previous call.
		if (this.instrument == null)
		{
			this.instrument = UICreate.createEffect(this.gameObject, UrlManager.ModelPath(srcId, "effects/instrument"), 0, 0, 0,
			                                                null);
		}
		else if (type != info.type)
		{
			this.instrument.url = UrlManager.ModelPath(srcId, "effects/instrument");
		}
		
		type = info.type;
		this.instrument.transform.localPosition = new Vector3(0f, 0f, -50);
		
		// More than two additional values use the 95-pixel-high background to fit the extra lines;
		// two or fewer use 60.
		if (info.additionals.Count > 2)
			this.titleBg.SetDimensions(284, 95);
		else
			this.titleBg.SetDimensions(284, 60);

		lblProperty.text = getPropertyStr(info.additionals);
		// Passes the stored quality plus one, so a stored 0 is looked up as 1.
		lblQuality.text = InstrumentUtil.getQualityStr(info.quality + 1, 0);

		active = Convert.ToBoolean(data["active"]);
		lblInactive.gameObject.SetActive(!active);

		// A result of -1 and a positive level each choose their own text and label height. For 0
		// or any other value, the text and position from the previous call are kept.
		int level = InstrumentUtil.getSmeltingActivate (type);
		if (level == -1)
		{
			lblInactive.text = LanUtil.getValue(112005);
			lblInactive.transform.localPosition = new Vector3(0, -(280-167), 150);
		}
		else if (level > 0)
		{
			// The type is appended to a fixed key prefix; for example, type 3 reads key "112033".
			lblInactive.text = string.Format(LanUtil.getValue(112023), LanUtil.getValue("11203" + type), level);
			lblInactive.transform.localPosition = new Vector3(0, -(280-155), 150);
		}

		showSmeltTip = Convert.ToBoolean(data["showSmeltTip"]);
		showSealTip = Convert.ToBoolean(data["showSealTip"]);
		smeltTip.gameObject.SetActive(showSmeltTip);
		sealTip.gameObject.SetActive(showSealTip);
		index = Convert.ToInt32(data["index"]);

		btnSmelt.enable = active;
		btnSeal.enable = active;
	}

	/// <summary>
	/// Adds one formatted entry per nonzero value. Positive values use one template, and negative
	/// values use another with the absolute value. Zeros are skipped, so [5, 0, -2] gives two
	/// entries. Every entry names info.type rather than a type of its own.
	/// </summary>
	private string getPropertyStr(System.Collections.Generic.List<int> additionals)
	{
		string propertyText = "";
		for (int i = 0; i < additionals.Count; i++)
		{
			int value = additionals[i];
			if (value > 0)
			{
				propertyText += string.Format(LanUtil.getValue(112013), InstrumentUtil.getTypeStr(info.type), value);
			}
			else if (value < 0)
			{
				propertyText += string.Format(LanUtil.getValue(112014), InstrumentUtil.getTypeStr(info.type), Mathf.Abs(value));
			}
			
		}
		return propertyText;
	}
	
	/// <summary>
	/// Stores this cell's index in shared static state before sending the open request; nothing
	/// happens while the item is inactive.
	/// </summary>
	private void onSmeltClick(GameObject obj)
	{
		if (active)
		{
			InstrumentUtil.SelectIndex = index;
			AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam(ModuleName.InstrumentSmelt, 0, ModuleParam.ACTION_AUTO));
		}
	}
	
	private void onSealClick(GameObject obj)
	{
		if (active)
		{
			InstrumentUtil.SelectIndex = index;
			AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam(ModuleName.InstrumentSeal, 0, ModuleParam.ACTION_AUTO));
		}
	}
	
	/// <summary>
	/// The effect exists only after the first setData call, so this does nothing before that.
	/// </summary>
	public override void showEffect(bool Show)
	{
		if (this.instrument != null)
			this.instrument.gameObject.SetActive(Show);
	}
	
	
}
