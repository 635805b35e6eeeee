/*
 * Builds a horizontal NGUI loading bar with a background, a filled foreground, a moving tip marker
 * and a text label. The UI atlas may not be ready at Start, so it is loaded first, or
 * createChildren is polled until MyUISettings provides it. Text, value, depth and an end-of-bar
 * effect can all be set before the widgets exist. They are kept in fields and applied when
 * createChildren runs.
 */
using UnityEngine;
using System.Collections.Generic;

public class LoadProgressBar : MonoBehaviour {
	private float scale = 0;
	/// <summary>
	/// Used only as the label width when the label is created.
	/// </summary>
	private int _max = 500;
	private int value = 0;
	/// <summary>
	/// Buffers the label text given to setText before the label widget exists.
	/// </summary>
	private Dictionary<string, object> obj = new Dictionary<string, object>();
	public UISlicedSprite bg;
	protected UISprite fg;
	protected UISprite fg2;
	protected UISprite tipBg;
	protected UILabel label;
	private UIPanel maskpl;

	private int _depth = 0;
	/// <summary>
	/// Effect transform that is waiting for tipBg to exist; createChildren attaches it and
	/// AddProgressEffect then clears it.
	/// </summary>
	private Transform tran;

	void Start () {
		// The atlas is loaded here only when it is missing and a player exists; otherwise initUI
		// runs at once and may have to wait for the atlas to be set elsewhere.
		if(MyUISettings.atlasAutoUpdate == null && AssemblyCSharp.GlobalVar.player!=null)AssemblyCSharp.LoadManager.getInstance().LoadModuleResource(UrlManager.ModelPath("autoUpdate","uiatlas"), initUI,null,null,null,2);
		else initUI(null);
	}
	
	void initUI(AssemblyCSharp.LoadParam param){
		if(param!=null)MyUISettings.atlasAutoUpdate = param.uiatlas;
		if(!obj.ContainsKey("label"))obj["label"] = "";
		if (MyUISettings.atlasAutoUpdate == null) {
			// Polls every 0.01s; createChildren returns early until the atlas is set, then calls
			// CancelInvoke to stop the polling.
			InvokeRepeating ("createChildren", 0.01f, 0.01f);
		} else {
			createChildren ();
		}
	}	
	
	
	protected void createChildren () {
		if(MyUISettings.atlasAutoUpdate == null)return;
		CancelInvoke();
		// Scales the bar against a 1136x640 reference screen but never below 1, so it is never
		// shrunk on small screens.
		scale = AssemblyCSharp.MainWinUtil.calWinScale (1136, 640, true, Screen.width, Screen.height);
		if (scale < 1) scale = 1;
		transform.localScale = Vector3.one * scale;
		GameObject gameObj = this.gameObject;
		bg = NGUITools.AddWidget<UISlicedSprite>(gameObj);
		bg.name = "Background";
		bg.pivot = UIWidget.Pivot.BottomLeft;
		bg.atlas = MyUISettings.atlasAutoUpdate;
		bg.spriteName = "progressBar_bg";
		bg.transform.localPosition = Vector3.zero;
		bg.transform.localScale = Vector3.one;
		bg.SetDimensions(722, 37);
		
		fg = NGUITools.AddWidget<UISprite>(gameObj);
		fg.name = "Foreground";
		fg.type = UISprite.Type.Filled;
		fg.pivot = UIWidget.Pivot.BottomLeft;
		fg.fillDirection = UISprite.FillDirection.Horizontal;
		fg.atlas = MyUISettings.atlasAutoUpdate;
		fg.spriteName = "progressBar_fg";
		fg.transform.localPosition = new Vector2(94,0);
		fg.transform.localScale = Vector3.one;
		fg.SetDimensions(601, 15);
		
		
		fg2 = UICreate.createUISprite (gameObj, "progressBar_fg2", 0, 0,null,MyUISettings.atlasAutoUpdate);
		fg2.name = "fg2";
		fg2.pivot = UIWidget.Pivot.BottomLeft;
		fg2.transform.localPosition = new Vector3 (0, 0, 0);
		fg2.SetDimensions (160, 41);
		fg2.depth = 3;

		GameObject fg3 = UICreate.createGameObject(gameObj,0,0,0);
		maskpl = fg3.AddComponent<UIPanel>();
		maskpl.clipping = UIDrawCall.Clipping.SoftClip;
		// Soft clip region centered at x 362 and 720 wide, covering the bar's length.
		maskpl.clipRange = new Vector4(362,0,720,50);
		maskpl.clipSoftness = new Vector2(2,2);
		maskpl.clipOffset = Vector2.zero;
		
		tipBg = UICreate.createUISprite(gameObj, "progressBar_tip4", 0,0,null,MyUISettings.atlasAutoUpdate);
		tipBg.name = "tipBg";
		tipBg.pivot = UIWidget.Pivot.Bottom;
		tipBg.spriteName = "progressBar_tip4";
		// Places the tip using any value set before creation, with the same formula as setValue.
		tipBg.transform.localPosition = new Vector3(Mathf.Min(690,value * fg.width/100+102),3,0);
		tipBg.transform.localScale = Vector3.one;
		tipBg.depth = 2;
		

		label = NGUITools.AddWidget<UILabel>(gameObj);
		label.fontSize =25;
		label.bitmapFont = MyUISettings.font;
		label.pivot = UIWidget.Pivot.Center;
		label.text = obj["label"].ToString();
		label.transform.localScale = Vector3.one;
		label.transform.localPosition = new Vector3(345,-30,-1);
		label.width = 400;
		// Replaces the width of 400 set just above with _max, giving a 500 by 40 label.
		label.SetDimensions(_max,40);
		label.color = new Color32 (165, 155, 162, 255);
		
		if (label.bitmapFont == null) {
			label.fontSize = 25;
			label.bitmapFont = MyUISettings.assetFont;
		}
		setDepth(_depth);
		// Attaches an effect that was passed to AddProgressEffect before the widgets were built.
		if(tran != null)AddProgressEffect(tran);
	}
	/// <summary>
	/// 设置显示文本
	/// </summary>
	public void setText(string value){
		if(label != null) label.text = value;
		else obj["label"] = value;
	}
	/// <summary>
	/// 设置显示位置
	/// </summary>
	public void setLocation(float x, float y){
		gameObject.transform.localPosition = new Vector3(x,y,0);
	}
	/// <summary>
	/// 设置深度
	/// </summary>
	public void setDepth(int d){
		// Stacking order relative to d: background, then foreground +1, tip +2, label +3, mask
		// panel +4, and fg2 on top at +5.
		_depth = d;
		if (bg != null) {
			bg.depth = _depth;
		}
		if (fg != null) {
			fg.depth = _depth+1;
		}
		if (fg2 != null) {
			fg2.depth = _depth+5;
		}
		if (tipBg != null) {
			tipBg.depth = _depth+2;
		}
		if (label != null) {
			label.depth=_depth+3;
		}
		if (maskpl != null) {
			maskpl.depth = _depth+4;
		}
	}
	/// <summary>
	/// 设置进度 0-100
	/// </summary>
	public void setValue(int value){
		this.value =value;
		if (fg) {
			// Fill is value/100, so 0 to 100 maps to empty to full. The tip x is
			// value*fg.width/100 + 102 in integer math, capped at 690. For value 50 and width 601
			// this gives 300 + 102 = 402; for 100 it gives 703, capped to 690.
			fg.fillAmount = (value/100f);
			tipBg.transform.localPosition = new Vector3(Mathf.Min(690,value * fg.width/100+102),3,0);
		}
	}
	/// <summary>
	/// 设置进度末端光效
	/// </summary>
	public void AddProgressEffect(Transform t){
		tran = t;
		// Without tipBg, the transform is only stored, and createChildren attaches it later.
		if (tipBg != null) {
			tran.gameObject.SetActive(true);
			tran.parent = tipBg.transform;
			tran.localScale = Vector3.one;
			tran.localPosition = new Vector3(52f,10f,-10f);
			tran.localScale = Vector3.one;
			tran = null;
		}
	}
}
