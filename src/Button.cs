/*
 * A NewBieButton whose Start builds a collider, a sliced sprite background skinned from the Style
 * entry named by styleName, a label, and an ImageButtonTest that swaps sprites on hover and press.
 * Most setters only store a value and set isChange, and Update then applies them all in
 * changeSize, so changes show from the next frame. Setting groupName registers the button with a
 * ButtonGroup, and clicking an unselected grouped button deselects the group and selects this one.
 * onClick fires on press down; with isCanContinueClick, holding the button hands further onClick
 * calls to frame timers until release.
 */
using UnityEngine;
using AssemblyCSharp;

public class Button:NewBieButton
{
	private int w = 1;
	private int h = 1;
	//UI状态皮肤
	public string styleName = "Button";
	protected UISprite bg;
	public UILabel label;
	private bool _enable = true;
	private bool _selected = false;
	private string _groupName;
	public UIEventListener.VoidDelegate onClick;
	public UIAtlas atlas = null;
	protected BoxCollider collider;

	private Vector3 fontSize = Vector3.zero;
	private int _depth;
	private int cSizeW = 0;
	private int cSizeH = 0;
	private float colliderZ = 0f;
	private int labelFontSize = 24;

	public bool isClickSound = true;

	private bool useButtonColor = false;

	private bool _isGray = false;
	
	public Color labelColor = new Color32(100, 63, 35, 255);
	private UILabel.Effect labelEffect = UILabel.Effect.None;

	public int gradient = 0;
	private Color grad = Color.white;
	Color effectColor = Color.black;

	//label文本向z轴方向偏移
	private float labelZ = 0f;
	private Vector3 newpos = Vector3.zero;
	//label纵间隔
	public int spaceY = 0;
	//label横间隔
	public int spaceX = 0;
	private UISprite tipsSprite;
	public bool isHasTips = false;
	private GameObject streamerEffect;
	private bool isShowStreamerEffect = false;
	private bool isClockwise = false;
	public GameObject content;
	private int time = 0;
	public bool isCanContinueClick = false;
	private GameObject btnGO;

	private bool isChange = false;
	private string text = null;

	void Start() {
		this.createChildren();
	}

	//创建本控件UI
	protected void createChildren() {
		GameObject go = this.gameObject;

		this.gameObject.transform.localScale = new Vector3(1, 1, 1);
		this.gameObject.transform.localPosition = new Vector3(this.gameObject.transform.localPosition.x, this.gameObject.transform.localPosition.y, this.gameObject.transform.localPosition.z);
		content = this.gameObject;

		this.collider = NGUITools.AddWidgetCollider(this.gameObject);
		UIEventListener listener = UIEventListener.Get (this.gameObject);
		listener.onPress += this.onPress;
		listener.onClick += this.onChange;

		this.bg = NGUITools.AddWidget<UISlicedSprite>(go);
		this.bg.depth = this._depth;
		this.bg.name = "Background";
		// If no atlas was given, or it lacks the style's upSkin sprite, the three shared atlases
		// are tried in order; when none has it, atlas is left unchanged.
		if(atlas == null || (atlas != null && atlas.GetSprite(Style.getValue(styleName, "upSkin")) == null)){
			if(MyUISettings.atlas.GetSprite (Style.getValue (styleName, "upSkin")) != null)
				atlas = MyUISettings.atlas;
			else if(MyUISettings.atlas2.GetSprite (Style.getValue (styleName, "upSkin")) != null)
				atlas = MyUISettings.atlas2;
			else if(MyUISettings.atlas3.GetSprite (Style.getValue (styleName, "upSkin")) != null)
				atlas = MyUISettings.atlas3;
		}
		bg.atlas = atlas;
		bg.spriteName = Style.getValue(styleName, "upSkin");

		this.bg.transform.localPosition = new Vector3(0, 0, 0);
		//重置了图片大小
		this.bg.transform.localScale = new Vector3(this.w, this.h, 1);

		this.label = NGUITools.AddWidget<UILabel>(go);
		this.label.name = "label";
		this.label.text = "button";
		// Applies a gradient that gradientLable or makeTitle stored before the label existed.
		gradientLable (this.gradient, this.grad);
		this.label.effectStyle = labelEffect;
		this.label.effectColor = this.effectColor;
		label.transform.localScale = FontConfig.normal_size;
		this.label.color = labelColor;
		this.label.spacingY = spaceY;
		this.label.spacingX = spaceX;
		this.label.transform.localPosition = new Vector3(0, 0, this.labelZ);
		this.label.keepCrispWhenShrunk = UILabel.Crispness.Never;
		if(MyUISettings.HeitiFont != null){
			this.label.bitmapFont = MyUISettings.HeitiFont;
		}

		// Narrow default buttons switch to the "Button3" skin. The sprite assigned above is
		// replaced by setSelect below, which reads styleName again.
		if(w < 115 && this.styleName == "Button")
			this.styleName = "Button3";

		ImageButtonTest image = go.AddComponent<ImageButtonTest>();
		image.target = bg;
		
		// These calls replay state stored before creation. ResetLablePos runs last, so its stored
		// position wins over the z that updateLabelZ sets.
		this.setSelect();
		this.setDepth(this._depth);
		SetBtnGray (this._isGray);
		this.updateLabelZ (this.labelZ);
		this.ResetLablePos (this.newpos);
	}

	/// <summary>
	/// Only the gradient reaches an existing label at once. The effect and colours are fields read
	/// in createChildren, so this must run before Start to take full effect.
	/// </summary>
	public void makeTitle(){
		this.gradientLable(2, new Color32(255, 255, 86, 255));
		this.labelEffect = UILabel.Effect.Outline;
		this.labelColor = Color.white;
		this.effectColor = new Color32(132, 45, 14, 255);
	}

	/// <summary>
	/// a selects the mode: 0 turns the gradient off, 1 sets the top colour, 2 sets the bottom
	/// colour, and any other non-zero value enables it with unchanged colours. Before the label
	/// exists the pair is only stored.
	/// </summary>
	public void gradientLable(int a, Color m){
		if(label != null){
			label.applyGradient = (a != 0);
			switch(a){
			case 1:
				label.gradientTop = m;
				break;
			case 2:
				label.gradientBottom = m;
				break;
			}
		}else{
			this.grad = m;
			this.gradient = a;
		}
	}
	
	public void setEffect(bool isShow, bool isClockwise = false)
	{
		// When visibility is unchanged, only the rotation is refreshed, and only if the direction
		// changed: 180 degrees about Y for clockwise, zero otherwise.
		bool clockwiseChanged = isClockwise != this.isClockwise;
		this.isClockwise = isClockwise;
		if (isShow == isShowStreamerEffect) {
			if(clockwiseChanged && streamerEffect != null)
				streamerEffect.transform.localEulerAngles = 180f * (isClockwise ? Vector3.up : Vector3.zero);
			return ;
		}
		
		isShowStreamerEffect = isShow;
		if (isShow) {
			if(streamerEffect != null){
				streamerEffect.gameObject.SetActive(true);
			}else{
				// The first show loads the effect asynchronously; OnLoadEffectCompleted
				// instantiates it when the load finishes.
				LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath("GUI_tianDiBaoKu", "effects"), OnLoadEffectCompleted, null, null, null, 2);
			}
		} else {
			if(streamerEffect != null){
				streamerEffect.gameObject.SetActive(false);
			}
		}
	}
	
	public void OnLoadEffectCompleted(LoadParam param) {
		// Returns if an instance already exists, so repeated loads do not stack copies.
		if (this.gameObject == null || streamerEffect != null)
			return ;
		
		streamerEffect = UnityEngine.Object.Instantiate(param.assetbundle.Load("GUI_tianDiBaoKu")) as GameObject;
		streamerEffect.transform.parent = this.gameObject.transform;
		streamerEffect.transform.localPosition = new Vector3 (-1f, 1f, 0f);
		// Height is scaled by 12/5 in integer arithmetic: a height of 50 gives 120, and a height
		// of 11 gives 26.
		streamerEffect.transform.localScale = new Vector3 (width, height * 12 / 5, 1f);
		streamerEffect.transform.localEulerAngles = 180f * (this.isClockwise ? Vector3.up : Vector3.zero);

		Transform trans = streamerEffect.transform.GetChild (0);
		if (trans != null) {
			// Queue 3400 renders after Unity's default transparent queue of 3000, drawing the
			// effect over ordinary transparent geometry.
			trans.GetComponent<Renderer>().material.renderQueue = 3400;
			trans.localPosition = Vector3.zero;
			trans.localEulerAngles = Vector3.zero;
			trans.localScale = Vector3.one;
		}
	}

	public void updateLabelZ(float z){
		this.labelZ = z;
		if (this.label != null) {
			this.label.transform.localPosition = new Vector3(0, 0, this.labelZ);
		}
	}

	public void ResetLablePos(Vector3 pos){
		this.newpos = pos;
		if(this.label != null) {
			this.label.transform.localPosition = pos;
		}
	}
	//按下触发函数（本类暂定按下时UI不变）
	private void onPress(GameObject g, bool press) {
		// onClick runs on press down, not on release; the click handler onChange only deals with
		// groups and sound. The pressed object is kept for ContinueClick.
		btnGO = g;
        if (press && this.onClick != null) this.onClick(g);
		if(this.isCanContinueClick){
			if(press)
				CountTime ();
			else{
				StopContinueClick();
			}
		}
    }

	private void CountTime(){
		FrameTimerManager.getInstance ("default").add (1, 0, JudgeTime);
	}

	/// <summary>
	/// JudgeTime counts its own calls. At the 15th it removes itself, resets the count and
	/// registers ContinueClick, which calls onClick with the last pressed object. StopContinueClick
	/// removes both timers on release.
	/// </summary>
	private void JudgeTime(){
		time++;
		if(time >= 15){
			StopContinueClick();
			FrameTimerManager.getInstance ("default").add (10, 0, ContinueClick);
		}
	}

	private void ContinueClick(){
		onClick (btnGO);
	}

	public void StopContinueClick(){
		FrameTimerManager.getInstance ("default").remove (JudgeTime);
		FrameTimerManager.getInstance ("default").remove (ContinueClick);

		// Resetting the count makes the next hold wait the full 15 calls again.
		time = 0;
	}

	//设深度
	public void setDepth(int d) {
		this._depth = d;
		if (this.bg != null) {
			this.bg.depth = this._depth;
		}
		if(this.label != null) {
			// The label sits two above the background, and the tips icon in ShowTips sits three
			// above it.
			this.label.depth = this._depth + 2;
		}
	}

	public void showClickSound()
	{
		AudioUtil.playClickBtnSound();
	}
	
	//按钮组处理函数（暂时是把按钮的选择状态互斥，切换图片）
	private void onChange(GameObject gameobject) {
		// Clicking an already selected grouped button does nothing, not even the sound. reset
		// deselects every member, including this one, before it is selected.
		if (this.groupName != null && !this._selected) {
			//此时必定选中
			bool b = !this._selected;
			ButtonGroup.getGroup(this.groupName).reset();
			this.Selected = b;
		} else {
			//此时是普通按钮的点击响应，进行点击声音播放
			if (!this._selected && isClickSound)
				this.showClickSound();
		}
	}

	//按钮组互斥控制图片显示
	private void setSelect() {
        ImageButtonTest im = this.gameObject.GetComponent<ImageButtonTest>();
		// Selected buttons use selectedUpSkin for every state, so hover and press show no change.
		// This needs the ImageButtonTest added in createChildren, which is why Selected calls it
		// only once bg exists.
		if (Selected) {
			this.bg.spriteName = Style.getValue(styleName, "selectedUpSkin");
			im.normalSprite = Style.getValue(styleName, "selectedUpSkin");
			im.hoverSprite = Style.getValue(styleName, "selectedUpSkin");
			im.pressedSprite = Style.getValue(styleName, "selectedUpSkin");
		} else {
			this.bg.spriteName = Style.getValue(styleName, "upSkin");
			im.normalSprite = Style.getValue(styleName, "upSkin");
			im.hoverSprite = Style.getValue(styleName, "overSkin");
			im.pressedSprite = Style.getValue(styleName, "downSkin");
		}
	}

	public override int width {
		get {
			return this.w;
		}
		set {
			this.w = value;
		}
	}
	
	public override int height {
		get {
			return this.h;
		}
		set {
			this.h = value;
		}
	}

	public bool Selected {
		get {
			return this._selected;
		}
		set {
			if (this._selected == value) return;
			this._selected = value;
			// 已经创建则需要立即设置不然下一帧不能显示效果
			if (this.bg != null) this.setSelect();
		}
	}

	public string groupName {
		get {
			return this._groupName;
		}
		set {
			if (this._groupName == value) return;
			// Moves the button out of its old group before adding it to the new one.
			if (this._groupName != null) ButtonGroup.getGroup(this._groupName).reomve(this);
			this._groupName = value;
			ButtonGroup.getGroup(this._groupName).add(this);
		}
	}

	public bool enable {
		get {
			return this._enable;
		}
		set {
			if (this._enable == value) return;
			this._enable = value;

			// Before creation only isChange is set, and changeSize then applies the tint and
			// collider state. The disabled tint is Color(0, 1, 1).
			if(this.bg != null){
				if (this._enable) this.bg.color = Color.white;
				else this.bg.color = new Color(0, 1f, 1f);
				this.collider.enabled = value;
			}else{
				this.isChange = true;
			}
		}
	}

	public void setFontSize(Vector3 fSize) {
		this.fontSize = fSize;
		this.isChange = true;
	}

	public void setSize(int w, int h) {
		this.w = w;
		this.h = h;
		this.isChange = true;
	}

	public void setLocation(float x, float y, float z = -10) {
		this.gameObject.transform.localPosition = new Vector3(x, y, z);
	}

	public void setText(string txt) {
		this.text = txt;
		this.isChange = true;
	}

	public string getText()
	{
		return this.text;
	}

	/// <summary>
	/// Applies everything the setters stored. Until createChildren has made the label it returns
	/// without clearing isChange, so Update keeps retrying each frame.
	/// </summary>
	private void changeSize() {
		if(this.label == null)
			return ;
		this.label.text = this.text;
		this.label.fontSize = this.labelFontSize;

		if (!this._enable) {
			this.bg.color = new Color(0, 1f, 1f);
		} else {
			this.setSelect();
		}

		this.bg.transform.localScale = new Vector3(1, 1, 1);
		// MakePixelPerfect first snaps the sprite to its native size, then SetDimensions forces w
		// by h.
		this.bg.MakePixelPerfect();
		this.bg.SetDimensions (this.w, this.h);

		int a = NGUITools.CalculateNextDepth(this.gameObject);

		this.collider.enabled = this._enable;
		this.collider.center = new Vector3(0, 0, this.colliderZ);
		this.collider.size = new Vector3(this.w,this.h, 0);

	
		SetButtonColor (this.useButtonColor);

        this.isChange = false;
        // A custom size from setColliderSize overrides the w by h collider size each time this
        // runs.
        if (cSizeW != 0 && cSizeH != 0)
        {
            this.setColliderSize(cSizeW, cSizeH);
        }
	}

    public void setColliderSize(int cw, int ch)
    {
        cSizeW = cw;
        cSizeH = ch;
        if(collider != null)
            this.collider.size = new Vector3(cw, ch, 0);
    }

	public void setNormalState()
	{
		if(this.bg != null)
			this.bg.spriteName = Style.getValue(styleName, "upSkin");
	}

	public void setColloderZ(float z) {
		this.colliderZ = z;
		this.isChange = true;
	}

	private void Update() {
		if (this.isChange) {
			changeSize();
		}
	}

	private void OnDestroy() {
		// Leaving the group keeps reset from touching a destroyed button.
		if (this._groupName != null) ButtonGroup.getGroup(this._groupName).reomve(this);
	}

	/// <summary>
	/// Only tints the background; unlike enable, it leaves the collider and clicks active.
	/// </summary>
	public void SetBtnGray(bool isGray) {
		this._isGray = isGray;
		if (this.bg == null) return;
		this.bg.color = (isGray ? new Color(0, 1f, 1f, 1f) : new Color(1f, 1f, 1f, 1f));
	}

	public void changeLabelColor(Color color) {
		this.labelColor = color;
		if(this.label != null)
			this.label.color = color;
	}

	public void effectStyle(UILabel.Effect effect, Color color){
		this.labelEffect = effect;
		this.effectColor = color;
		if(this.label != null){
			this.label.effectStyle = this.labelEffect;
			this.label.effectColor = this.effectColor;
		}
	}

	//字体大小
	public int FontSize {
		set {
			this.labelFontSize = value;
			this.isChange = true;
		}
	}
	
	//按钮悬停时的颜色变化
	public void SetButtonColor(bool isUseButtonColor = true) {
        this.useButtonColor = isUseButtonColor;
		// Before creation, isChange defers the call to changeSize, which invokes this method
		// again.
		if (this.bg == null) {
			this.isChange = true;
		} else if (this.useButtonColor) {
			UIButtonColor YColor = this.gameObject.AddComponent<UIButtonColor>();
			YColor.tweenTarget = this.bg.gameObject;
			YColor.hover = new Color(0.6f, 1f, 0.2f);
		}
	}

	//是否显示叹号图标提示
	public void ShowTips(bool show){
		if (show) {
			if(tipsSprite == null){
				isHasTips = true;
				// Places a 20 by 20 icon near the top-right corner; for example, a 120 by 50
				// button puts it at (55, 15). The icon is created once and reused until hidden.
				tipsSprite = UICreate.createUISprite(this.gameObject, "tipsIcon", width / 2 - 5, height / 2 - 10);
				tipsSprite.name = "tipsSprite";
				tipsSprite.depth = this._depth + 3;
				tipsSprite.SetDimensions(20, 20);
			}
		}else{
			isHasTips = false;
			if(tipsSprite != null){
				UnityEngine.Object.Destroy(tipsSprite.gameObject);
				tipsSprite = null;
			}
		}
	}

	public void Clean()
	{
		// Destroys the effect instance and tells LoadManager to release the loaded effect asset.
		if(streamerEffect != null)
		{
			UnityEngine.Object.Destroy(streamerEffect);
			streamerEffect = null;
			LoadManager.getInstance().removeResource(UrlManager.ModelPath("GUI_tianDiBaoKu", "effects"));
		}
	}
	
	public UISprite GetBackground()
	{
		return bg;
	}

	public void setUnableColor(){
		bg.color = Color.white;
	}
}
