/*
 * Builds NGUI widgets and the program's own UI controls under a given parent GameObject, and
 * returns the component the caller needs to configure further. Most factories follow one of two
 * patterns. In the first, createGameObject instantiates a resource prefab, parents it, resets its
 * rotation and scale, and places it; AddComponent then attaches the widget. In the second, the
 * factory creates a bare GameObject, copies the parent's layer, reparents it, and leaves sizing
 * and placement to the component's own setSize and setLocation. The label and sprite helpers build
 * on createLabel and createUISprite, and createByType and destroyByType pair with PoolManager to
 * recycle FightNumberEffect objects.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using AssemblyCSharp;

public class UICreate
{
    /// <summary>
    /// Gives the button an outline effect in a dark brown colour, about (0.376, 0.141, 0, 1) after
    /// dividing by 255. The effectStyle method is defined on Button itself.
    /// </summary>
    public static void addButtonShadow(Button btn) {
        btn.effectStyle (UILabel.Effect.Outline, new Color (96 / 255f, 36 / 255f, 0, 1));
    }
    
    /// <summary>
    /// Gives an existing label a drop shadow with a black effect colour.
    /// </summary>
    public static void addlabelShadow(UILabel lbl){
        lbl.effectStyle = UILabel.Effect.Shadow;
        lbl.effectColor = new Color (0f, 0f, 0f,255f);
    }
    
    /// <summary>
    /// Builds a centred, underlined label from createYellowLabel. The "label" text passed there is
    /// only a placeholder: the text, name and position are all overwritten here, so x and y are
    /// applied once, as floats.
    /// </summary>
    public static UILabel createHyLabel(GameObject p, string lab = "label", float x = 0f, float y = 0f, UIEventListener.VoidDelegate onClick = null)
    {
        UILabel label = createYellowLabel(p, "label", 0, 0, 100, 30, 20);
        // Puts the label above every widget already under p, so it is drawn on top of its
        // siblings.
        label.depth = NGUITools.CalculateNextDepth(p);
        label.name = "tipLabel";
        label.text = "[u]" + lab + "[-]";
        label.alignment = NGUIText.Alignment.Center;
        label.pivot = UIWidget.Pivot.Center;
        label.transform.localPosition = new Vector3(x, y, 0);
        // The label is made clickable only when a handler is given. Without a collider,
        // UIEventListener never receives clicks.
        if (onClick != null)
        {
            BoxCollider boxColl = label.gameObject.AddComponent<BoxCollider>();
            boxColl.center = Vector3.zero;
            // The pivot is Center, so a collider centred at zero covers the label symmetrically.
            // Its size comes from the width and height the label reports at this moment.
            boxColl.size = new Vector3(label.width, label.height, 0);
            UIEventListener uiEventListener = UIEventListener.Get(label.gameObject);
            uiEventListener.onClick = onClick;
        }
        return label;
    }

    /// <summary>
    /// Works like createLabel but adds a black shadow and a vertical gradient. The gradient runs
    /// from white at the top to Color32(255, 183, 43) at the bottom, drawn over a white base
    /// colour.
    /// </summary>
    public static UILabel createColorLabel(GameObject p,
	                                       string lab = "label",
	                                       int x = 0,
	                                       int y = 0,
	                                       int w = 100,
	                                       int h = 30,
	                                       int fontSize = 20)
    {
        UILabel label = createGameObject(p, x, y).AddComponent<UILabel>();
        label.bitmapFont = MyUISettings.HeitiFont;
        label.text = lab;
        label.color = Color.white;
        label.depth = 1;
        label.pivot = UIWidget.Pivot.Left;
        
        // Uses the same widget setup as createLabel: the shared Heiti bitmap font, a left pivot,
        // unit scale, and ResizeFreely. With ResizeFreely, the label grows to fit its text instead
        // of clipping it.
        label.keepCrispWhenShrunk = UILabel.Crispness.Never;
        label.transform.localScale = Vector3.one;

        label.overflowMethod = UILabel.Overflow.ResizeFreely;

        label.effectStyle = UILabel.Effect.Shadow;
        label.effectColor = new Color32 (0, 0, 0, 255);
        label.applyGradient = true;
        label.gradientTop = new Color32 (255, 255, 255, 255);
        label.gradientBottom  = new Color32(255, 183, 43, 255);
        label.fontSize = fontSize;
        
        // The size is set after the font size, and the position is set last. This puts the label
        // at exactly (x, y) even though createGameObject already received those values.
        label.SetDimensions(w, h);
        label.transform.localPosition = new Vector3(x, y, 0);
        
        return label;
    }
    
    /// <summary>
    /// Builds a createLabel label and swaps its white colour for a near-black tint of about (0.102,
    /// 0.145, 0.106).
    /// </summary>
    public static UILabel createBlackLabel(GameObject p,
                                           string lab = "label",
                                           int x = 0,
                                           int y = 0,
                                           int w = 100,
                                           int h = 30,
                                           int fontSize = 20)
    {
        
        UILabel label = createLabel(p, lab, x, y, w, h, fontSize);
        label.color = new Color(26 / 255f, 37 / 255f, 27 / 255f);
        return label;
    }

    /// <summary>
    /// Leaves the label's own colour white and colours the text with an inline NGUI colour tag
    /// instead. Hex 64, 3a, 1f is 100, 58, 31, the same tint createYellowLabel sets through
    /// label.color. The colour therefore travels with the text string.
    /// </summary>
    public static UILabel createYellowLabel1(GameObject p,
                                           string lab = "",
                                           int x = 0,
                                           int y = 0,
                                           int w = 100,
                                           int h = 30,
                                           int fontSize = 20)
    {
        string temp = "[643a1f]" + lab;
        
        UILabel label = createLabel(p, temp, x, y, w, h, fontSize);
        return label;
    }
    
    
    /// <summary>
    /// The brown-yellow tint (100, 58, 31)/255 set here also appears in CreateUnderlineLabel and,
    /// as a text tag, in createYellowLabel1. createHyLabel builds on this label.
    /// </summary>
    public static UILabel createYellowLabel(GameObject p, 
                                            string lab = "label",
                                            int x = 0,
                                            int y = 0,
                                            int w = 100,
                                            int h = 30,
                                            int fontSize = 20)
    {
        UILabel label = createLabel(p, lab, x, y, w, h, fontSize);
        label.color = new Color(100 / 255f, 58 / 255f, 31 / 255f);
        return label;
    }

    /// <summary>
    /// Makes a solid block of colour by tinting the "color_bg" sprite and stretching it to w by h.
    /// No click handler or atlas is passed, so createUISprite looks the sprite up across its three
    /// atlases.
    /// </summary>
    public static UISprite createColorBg(GameObject p,
	                                     Color color,
	                                     float x = 0f,
	                                     float y = 0f,
	                                     int w = 100,
	                                     int h = 100)
    {
        UISprite sprite = createUISprite(p, "color_bg", x, y, null, null);
        sprite.SetDimensions(w, h);
        sprite.color = color;
        return sprite;
    }

    /// <summary>
    /// Builds a clickable underlined label. Unlike createHyLabel, it always gets a collider and a
    /// UIEventListener; the handler is assigned only when onClick is not null.
    /// </summary>
    public static UILabel CreateUnderlineLabel(GameObject p,
	                                           string lab = "label",
	                                           int x = 0,
	                                           int y = 0,
	                                           UIEventListener.VoidDelegate onClick = null,
	                                           int w = 100,
	                                           int h = 30,
	                                           int fontSize = 20)
    {
        UILabel label = createGameObject(p, x, y).AddComponent<UILabel>();
        label.bitmapFont = MyUISettings.HeitiFont;
        label.text = "[u]" + lab + "[-]";
		label.color = new Color(100 / 255f, 58 / 255f, 31 / 255f);
        // Uses depth 3, where createLabel uses 1, so the underlined text draws above plain labels
        // at default depths.
        label.depth = 3;
        label.pivot = UIWidget.Pivot.Left;

        label.keepCrispWhenShrunk = UILabel.Crispness.Never;
        label.transform.localScale = Vector3.one;
        label.overflowMethod = UILabel.Overflow.ResizeFreely;
        label.SetDimensions(w, h);
		label.fontSize = fontSize;
		label.transform.localPosition = new Vector3(x, y, 0);
		BoxCollider boxColl = label.gameObject.AddComponent<BoxCollider>();
		// The pivot is Left, so the text extends to the right of the origin, and the collider is
		// shifted right by half the printed width. Example: printed width 80 and fontSize 20 give
		// center (40, 0, 0) and size (80, 30, 0); the 10 added to the height gives a slightly
		// taller hit area.
		boxColl.center = new Vector3(label.printedSize.x/2f,0,0);
		boxColl.size = new Vector3(label.printedSize.x,fontSize+10,0);      
        // AddComponent is used here rather than UIEventListener.Get, which createHyLabel and
        // createUISprite use.
        UIEventListener uiEventListener = label.gameObject.AddComponent<UIEventListener>();
        if (onClick != null)
            uiEventListener.onClick = onClick;

        return label;
    }
    
    /// <summary>
    /// This is the base label that createBlackLabel, createYellowLabel, createYellowLabel1 and
    /// CreateTipLabel adjust afterwards. It gives a white, left-pivoted label at depth 1 with the
    /// Heiti bitmap font, sized w by h, that resizes freely to fit its text.
    /// </summary>
    public static UILabel createLabel(GameObject p,
	                                  string lab = "",
	                                  int x = 0,
	                                  int y = 0,
	                                  int w = 100,
	                                  int h = 30,
	                                  int fontSize = 20)
    {
        UILabel label = createGameObject(p, x, y).AddComponent<UILabel>();
        label.bitmapFont = MyUISettings.HeitiFont;
        label.text = lab;
        label.color = Color.white;
        label.depth = 1;
        label.pivot = UIWidget.Pivot.Left;
        
        label.keepCrispWhenShrunk = UILabel.Crispness.Never;
        label.transform.localScale = Vector3.one;
		
        label.overflowMethod = UILabel.Overflow.ResizeFreely;

        label.SetDimensions(w, h);
        label.fontSize = fontSize;
        
        label.transform.localPosition = new Vector3(x, y, 0);
        
        return label;
    }

    /// <summary>
    /// Differs from createLabel in two ways. The pivot is TopLeft, so (x, y) is the label's
    /// top-left corner. The overflow is ShrinkContent, so long text shrinks to fit the fixed w by h
    /// box instead of enlarging the label.
    /// </summary>
    public static UILabel createNormalLabel(GameObject p,
                                  string lab = "label",
                                  int x = 0,
                                  int y = 0,
                                  int w = 100,
                                  int h = 30,
                                  int fontSize = 20)
    {
        UILabel label = createGameObject(p,x, y).AddComponent<UILabel>();
        label.bitmapFont = MyUISettings.HeitiFont;
        label.text = lab;
        label.color = Color.white;
        label.depth = 1;
        // With a TopLeft pivot, the label extends down and to the right of (x, y). Callers laying
        // out rows should step y downward by h.
        label.pivot = UIWidget.Pivot.TopLeft;

        label.keepCrispWhenShrunk = UILabel.Crispness.Never;
        label.transform.localScale = Vector3.one;

        label.overflowMethod = UILabel.Overflow.ShrinkContent;

        label.SetDimensions(w, h);
        label.fontSize = fontSize;

        label.transform.localPosition = new Vector3(x, y, 0);

        return label;
    }
    
  
    /// <summary>
    /// Creates an empty object holding a UIEffect, in the parent's layer and at unit scale. The
    /// callback is stored before url is assigned, so it is already in place when the url is set.
    /// </summary>
    public static UIEffect createEffect(GameObject p, string url="" ,float x = 0f, float y = 0f,float z = 0f, VoidCallback callback = null)
    {
        GameObject go = new GameObject();
        UIEffect effect = go.AddComponent<UIEffect>();
        effect.callBack = callback;
        go.layer = p.layer;
        go.transform.parent = p.transform;
        go.transform.localScale = Vector3.one;
        effect.url = url;
        effect.setLocation(x,y,z);
    
        return effect;
    }

    /// <summary>
    /// Unlike most factories, the size is applied before Url. Both come before setLocation, which
    /// also receives z. The default w and h of 0 are passed straight to setSize.
    /// </summary>
    public static SimpleBg createSimpleBg(GameObject p, string url = "", int x = 0, int y = 0, int w = 0, int h = 0,float z=0f)
    {
        GameObject go =  new GameObject();
        SimpleBg bg = go.AddComponent<SimpleBg>();
        go.name = "bg";
        go.layer = p.layer;
        go.transform.parent = p.transform;
        bg.setSize(w, h);
        bg.Url = url;
        bg.setLocation(x, y, z);
        return bg;
    }
    
    /// <summary>
    /// This background starts from createGameObject, so it already carries the parent's layer and a
    /// position of (x, y, z). setLocation then receives x and y with a z of 0.
    /// </summary>
    public static UIAtlasSimpleBg createUIAtlasSimpleBg(GameObject p, string url = "", float x = 0f, float y = 0f, int w = 1, int h = 1,float z=0f)
    {
		GameObject go =  createGameObject(p,x,y,z);
        UIAtlasSimpleBg bg = go.AddComponent<UIAtlasSimpleBg>();
        go.name = "bg";
        bg.setSize(w, h);
        bg.Url = url;
		bg.setLocation(x, y, 0f);
		// The defaults w = 1 and h = 1 act as a "no size given" marker: only then does
		// MakePixelPerfect resize the background to its native image size. Any explicit size, even
		// 1 by 2, is kept as given.
		if(w == 1 && h == 1){
			bg.MakePixelPerfect();
		}
        return bg;
    }
    
	/// <summary>
	/// UIAtlasUIFilledSprite 的使用
	/// </summary>
	/// <param name="p"></param>
	/// <param name="url"></param>
	/// <param name="x"></param>
	/// <param name="y"></param>
	/// <param name="w"></param>
	/// <param name="h"></param>
	/// <param name="z"></param>
	/// <returns></returns>
    public static UIAtlasUIFilledSprite createUIAtlasUIFilledSprite(GameObject p, string url = "", int x = 0, int y = 0, int w = 10, int h = 10,float z=0f)
    {
        // Same construction as createSimpleBg, but with UIAtlasUIFilledSprite and a default size
        // of 10 by 10.
        GameObject go = new GameObject();
        UIAtlasUIFilledSprite bg = go.AddComponent<UIAtlasUIFilledSprite>();
        go.name = "bg";
        go.layer = p.layer;
        go.transform.parent = p.transform;
        bg.setSize(w, h);
        bg.Url = url;
        bg.setLocation(x, y, z);
        return bg;
    }

    /// <summary>
    /// 创建按钮
    /// </summary>
    /// <returns></returns>
    public static Button createButton(GameObject p, string lab = "button", int x = 0, int y = 0, int w = 125, int h = 60 ,int fontSize =24)
    {
        // The button is placed at z = -10, in front of siblings at z = 0. setText and setSize are
        // called before setLocation, and FontSize is assigned last.
        GameObject go = new GameObject();  
        Button button = go.AddComponent<Button>();
        go.name = "mybutton";
        go.layer = p.layer;
        go.transform.parent = p.transform;
        button.setText(lab);
        button.setSize(w, h);      
        button.setLocation(x, y,-10);
        button.FontSize = fontSize;
        return button;
    }

    /// <summary>
    /// The form ItemDetailWindow calls: the size as floats and six further values, 0 in every call,
    /// that the button does not use.
    /// </summary>
    public static Button createButton(GameObject p, string lab, int x, int y, float w, float h, int fontSize, int a, int b, float c, float d, float e, float f)
    {
        return createButton(p, lab, x, y, (int)w, (int)h, fontSize);
    }
    
    /// <summary>
    /// Builds a TabButton with a default size of 105 by 52. The extra arguments 0 and -2 to
    /// setLocation are passed as they stand.
    /// </summary>
    public static TabButton createTabButton(GameObject p, string lab = "button", int x = 0, int y = 0, int w = 105, int h = 52)
    {
        GameObject go = new GameObject();
        TabButton button = go.AddComponent<TabButton>();
        go.name = "myTabbutton";
        go.layer = p.layer;
        go.transform.parent = p.transform;
        button.setText(lab);
        button.setSize(w, h);
        button.setLocation(x, y,0,-2);
        return button;
    }
    
    
    /// <summary>
    /// Starts the label with the text "0/0" and then lets changeMoney(moneyType) take over its
    /// content. The default z of -0.01 puts it just in front of siblings at z = 0.
    /// </summary>
    public static MoneyLabel createMoneyLabel(GameObject p, int moneyType, float x = 0f, float y = 0f, float z = -0.01f)
    {
        GameObject go = new GameObject();  
        MoneyLabel lab = go.AddComponent<MoneyLabel>();
        go.name = "MoneyLabel";
        go.layer = p.layer;
        go.transform.parent = p.transform;
        lab.setText("0/0");
        lab.setLocation(x, y, z);
        lab.changeMoney(moneyType);
        return lab;
    }
    
    /// <summary>
    /// The font size is fixed at 20 and set before setText. The position and unit scale are applied
    /// directly to the transform after parenting, not through a setLocation call.
    /// </summary>
    public static CheckBox createCheckBox(GameObject p, string lab = "checkbox", int x = 0, int y = 0)
    {
        GameObject go = new GameObject();  
        CheckBox checkBox = go.AddComponent<CheckBox>();
        checkBox.fontSize = 20;
        checkBox.setText(lab);
        go.name = "mycheckbox";
        go.layer = p.layer;
        go.transform.parent = p.transform;
        go.transform.localPosition = new Vector3(x, y, 0);
        go.transform.localScale = Vector3.one;
        return checkBox;
    }
    
    /// <summary>
    /// Same pattern as createCheckBox, without a font size; CheckDots keeps its own default.
    /// </summary>
    public static CheckDots createCheckDots(GameObject p, string lab = "checkDot", int x = 0, int y = 0)
    {
        GameObject go = new GameObject();  
        CheckDots checkDots = go.AddComponent<CheckDots>();
        checkDots.setText(lab);
        go.name = "myCheckDot";
        go.layer = p.layer;
        go.transform.parent = p.transform;
        go.transform.localPosition = new Vector3(x, y, 0);
        go.transform.localScale = Vector3.one;
        return checkDots;
    }

    /// <summary>
    /// Only creates and parents the bar. Size, position and value are left for the caller to set on
    /// the returned ProgressBar.
    /// </summary>
    public static ProgressBar createProgressBar(GameObject p)
    {  
        GameObject go = new GameObject();  
        ProgressBar progressBar = go.AddComponent<ProgressBar>();
        go.name = "myprogressbar";
        go.layer = p.layer;
        go.transform.parent = p.transform;
        return progressBar;
    }
    
    
    /// <summary>
    /// Same as createProgressBar, but for the ProgressBar1 component.
    /// </summary>
    public static ProgressBar1 createProgressBar1(GameObject p)
    {
        GameObject go = new GameObject();  
        ProgressBar1 progressBar = go.AddComponent<ProgressBar1>();
        go.name = "myprogressbar1";
        go.layer = p.layer;
        go.transform.parent = p.transform;
        return progressBar;
    }
    
    /// <summary>
    /// Resolves an atlas for the sprite and builds a pixel-perfect UISprite at depth 0, optionally
    /// clickable. When atlas is null, the search goes through MyUISettings.atlas, atlas2 and
    /// atlas3, and the first that contains spriteName wins. A caller-supplied atlas skips this
    /// search.
    /// </summary>
    public static UISprite createUISprite(GameObject p, string spriteName, float x = 0f, float y = 0f, UIEventListener.VoidDelegate onClick = null, UIAtlas atlas = null)
    {
        // The flag is shared static state. It is cleared at the start of every call so a fallback
        // from an earlier call cannot make this sprite translucent.
        isErrorIcon = false;
		if (atlas == null) {
            if(MyUISettings.atlas.GetSprite(spriteName) != null){
                atlas = MyUISettings.atlas;
            }else if(MyUISettings.atlas2.GetSprite(spriteName) != null){
                atlas = MyUISettings.atlas2;
            }else if(MyUISettings.atlas3.GetSprite(spriteName) != null){
                atlas = MyUISettings.atlas3;
            }
        }
        // If none of the three atlases has the sprite, an error is logged and "black_bg" from the
        // main atlas is used instead. The result is drawn at alpha 0.2, so a missing icon shows up
        // as a faint dark box rather than nothing.
        if(atlas == null){
            Debug.LogError("不存在图标:"+spriteName);
            spriteName = "black_bg";
            atlas = MyUISettings.atlas;
            isErrorIcon = true;
        }
        UISpriteData ss = atlas.GetSprite(spriteName);
        GameObject go1 = createGameObject(p, x, y);
        UISprite sp = go1.AddComponent<UISprite>();        
        // A sprite with a border on any of its four sides is drawn as Sliced, so only its centre
        // stretches when resized. A sprite with all four borders at 0 keeps the default type.
        if (ss.borderBottom != 0 || ss.borderTop != 0 || ss.borderLeft != 0 || ss.borderRight != 0)
        {
            sp.type = UIBasicSprite.Type.Sliced;
        }
        sp.depth = 0;
        // The GameObject takes the final sprite name, which is "black_bg" after a fallback. This
        // makes missing icons easy to find in the hierarchy.
        sp.name = spriteName;
        sp.atlas = atlas;
        sp.spriteName = spriteName;
		sp.MakePixelPerfect();
        if (isErrorIcon)
        {
            sp.alpha = 0.2f;
        }
        if(onClick != null){
            UIEventListener listener = UIEventListener.Get(sp.gameObject);
            listener.onClick = onClick;
            BoxCollider collider = sp.gameObject.AddComponent<BoxCollider>();
            // The collider starts at the pixel-perfect size produced just above.
            // autoResizeBoxCollider then keeps it matched when the caller later resizes the
            // sprite.
            collider.size = new Vector3(sp.width,sp.height,0);
            sp.autoResizeBoxCollider = true;
        }
        
        return sp;
    }
  
	/// <summary>
	/// Creates the slider.
	/// </summary>
	/// <returns>The slider.</returns>
	/// <param name="p">P.</param>
	/// <param name="x">The x coordinate.</param>
	/// <param name="y">The y coordinate.</param>
	/// <param name="percent">Percent.</param>
	/// <param name="bgSpriteName">Background sprite name.</param>
	/// <param name="thumbSpriteName">Thumb sprite name.</param>
    public static UISlider createSlider(GameObject p,int x=0,int y=0,int w = 350,int h = 10, float percent = 0f, string bgSpriteName = "sliderBg", string thumbSpriteName = "sliderThumb")
    {
        // The slider's background sprite is added to the slider's own GameObject, so clicks on the
        // track reach the slider. Example with the defaults: a 350 by 10 track, a 340 by 10
        // foreground, and a thumb at depth 1.
        UISlider slider = create<UISlider> (p, x, y, 0);
        slider.gameObject.layer = p.layer;
        slider.name = "slider";
        UISprite bgSprite = slider.gameObject.AddComponent<UISprite>();
        bgSprite.atlas = MyUISettings.atlas;
        bgSprite.spriteName = bgSpriteName;
        bgSprite.type = UIBasicSprite.Type.Sliced;
        bgSprite.SetDimensions(w, h);
        NGUITools.AddWidgetCollider(bgSprite.gameObject);

        slider.foregroundWidget = create<UIWidget> (slider.gameObject,0f,0f,0f);
		// The foreground is 10 units narrower than the track, for example 350 - 10 = 340.
		slider.foregroundWidget.SetDimensions (w-10,h);
		slider.foregroundWidget.depth = 1;
        // The thumb goes through createUISprite, so it may come from any of the three atlases,
        // while the track always uses MyUISettings.atlas.
        UISprite thumbSprite = createUISprite(slider.gameObject, thumbSpriteName);
        thumbSprite.depth = 1;
        NGUITools.AddWidgetCollider(thumbSprite.gameObject);

        slider.backgroundWidget = bgSprite;
        slider.thumb = thumbSprite.transform;
        // The value is set last, once the foreground, background and thumb are all assigned, so
        // the initial percent is applied to the finished slider.
        slider.value = percent;

        return slider;
    }

	/// <summary>
	/// Creates the input.
	/// deprecated
	/// </summary>
	/// <returns>The input.</returns>
	/// <param name="p">P.</param>
	/// <param name="x">The x coordinate.</param>
	/// <param name="y">The y coordinate.</param>
	/// <param name="w">The width.</param>
	/// <param name="h">The height.</param>
    public static TextInput createInput(GameObject p,int x=0,int y=0,int w = 100,int h = 30)
    {
		// setSize runs before the object is parented and setLocation after it.
		GameObject go = new GameObject();
		TextInput input = go.AddComponent<TextInput> ();
		go.name = "input";
		input.setSize(w,h);
		go.layer = p.layer;
		go.transform.parent = p.transform;
		input.setLocation (x,y,0);       
        return input;
    }
    /// <summary>
    /// 默认UIInput 功能为只有字符串 label
    /// 一般边框用UILabel Style
    /// 
    /// </summary>
    /// <param name="p"></param>
    /// <param name="isNeedBG">是否需要背景图</param>
    /// <param name="x"></param>
    /// <param name="y"></param>
    /// <param name="w"></param>
    /// <param name="h"></param>
    /// <returns></returns>
	public static UIInput createUIInput(GameObject p, bool isNeedBG = false, int x = 0, int y = 0, int w = 200, int h = 30) {
		// Builds a raw NGUI UIInput: an optional sliced background, a child label that displays
		// the typed text, and a box collider that receives clicks and focus.
		GameObject goInput = new GameObject ();
		goInput.layer = p.layer;
		goInput.transform.parent = p.transform;
		goInput.name = "Input";
        goInput.transform.localScale = Vector3.one;
		goInput.transform.localPosition = new Vector3 (x, y, 0f);
	
		if (isNeedBG) {
			//输入框背景
			UISlicedSprite sp = NGUITools.AddWidget<UISlicedSprite>(goInput);
			sp.name = "Background";
			sp.atlas = MyUISettings.atlas;      
			// The background sprite name is read from the "TextInput" entry of Style under
			// "upSkin", not hard-coded.
			sp.spriteName = Style.getValue("TextInput", "upSkin");  
			sp.pivot = UIWidget.Pivot.TopLeft;  
			sp.transform.localPosition = Vector3.zero;
		}
		//input
		UIInput input = goInput.AddComponent<UIInput>();
        // maxBytes caps input at 12 bytes, not 12 characters, so multi-byte text reaches the limit
        // with fewer characters.
        input.maxBytes = 12;//最多输入12个字节
		//Label
		UILabel label = create<UILabel> (goInput);
		label.name = "label";
		label.transform.localPosition = Vector3.one;
		// The depth is computed against p, not goInput, so the text label draws above everything
		// already under the parent.
		label.depth = NGUITools.CalculateNextDepth (p);
		input.label = label;

		BoxCollider boxColl = input.gameObject.AddComponent<BoxCollider>();
		// The label pivot is Left, so the text starts at x = 0 and runs right. The collider is
		// centred at w/2 using integer division: w = 200 gives center (100, 0, 1) and size (200,
		// 30, 1), while w = 201 gives a center x of 100.
		boxColl.center = new Vector3(w/2, 0, 1);
        boxColl.size = new Vector3(w,h,1);

		label.font = MyUISettings.font;
		label.pivot = UIWidget.Pivot.Left;
		label.SetDimensions(w, h);
		label.transform.localPosition = Vector3.zero; 
		label.transform.localScale = Vector3.one;
		label.transform.localEulerAngles = Vector3.zero;
		
		return input;
	}
    
	/// <summary>
	/// Creates the area.
	/// deprecated
	/// </summary>
	/// <returns>The area.</returns>
	/// <param name="p">P.</param>
	/// <param name="x">The x coordinate.</param>
	/// <param name="y">The y coordinate.</param>
	/// <param name="w">The width.</param>
	/// <param name="h">The height.</param>
    public static TextArea createArea(GameObject p,int x=0,int y=0,int w = 100,int h = 30)
    {       
		// Same construction as createInput, but attaches a TextArea; the GameObject is also named
		// "input".
		GameObject go = new GameObject();
		TextArea area = go.AddComponent<TextArea> ();
		go.name = "input";
		area.setSize(w,h);
		go.layer = p.layer;
		go.transform.parent = p.transform;
		area.setLocation (x,y,0);       
        return area;
    }
    
    public static T createWindow<T>() where T : Window
    {
        // Every window is parented under the object returned by DataUtils.getWindowUIGo and takes
        // that object's layer, so there is no parent parameter.
        GameObject win = DataUtils.getWindowUIGo;
        GameObject go = new GameObject();
        T window = go.AddComponent<T>();
        go.name = window.name;
        go.layer = win.layer;
        go.transform.parent = win.transform;
        return window;
    }

    /// <summary>
    /// Creates the list.
    /// 
    /// </summary>
    /// <returns>The list.</returns>
    /// <param name="p">P.</param>
    public static List createList(GameObject p)
    {
        // setCell<ListCell>() is called before the list is parented, fixing ListCell as the cell
        // type. Callers that want other cells must call setCell again on the returned list.
        GameObject go = new GameObject();
        List list = go.AddComponent<List>();
        list.setCell<ListCell>();
        go.name = "list";
        go.layer = p.layer;
        go.transform.parent = p.transform;
        return list;
    }

	/// <summary>
	/// Creates the tile list.
	/// deprecated
	/// </summary>
	/// <returns>The tile list.</returns>
	/// <param name="p">P.</param>
	/// <param name="x">The x coordinate.</param>
	/// <param name="y">The y coordinate.</param>
    public static TileList createTileList(GameObject p,int x=0,int y=0)
    {
        // Same as createList, plus a placement at (x, y, 0).
        GameObject go = new GameObject();
        TileList list = go.AddComponent<TileList>();
		list.setCell<ListCell>();
        go.name = "list";
        go.layer = p.layer;
        go.transform.parent = p.transform;
		list.setLocation (x,y,0f);
        return list;
    }
    
    /// <summary>
    /// Creates the tabbed pane.
    /// deprecated
    /// </summary>
    /// <returns>The tabbed pane.</returns>
    /// <param name="p">P.</param>
    public static TabbedPane createTabbedPane(GameObject p)
    {
        // Only creates and parents the pane; tabs are added by the caller.
        GameObject go = new GameObject();
        TabbedPane tab = go.AddComponent<TabbedPane>();
        go.name = "tabbed";
        go.layer = p.layer;
        go.transform.parent = p.transform;
        return tab;
    }
    
    /// <summary>
    /// Creates the tabbed pane.
    /// </summary>
    /// <returns>The tabbed pane.</returns>
    /// <param name="p">P.</param>
    public static VerticalTabbedPane createVerTabbedPane(GameObject p)
    {
        // Same as createTabbedPane, for the vertical variant.
        GameObject go = new GameObject();
        VerticalTabbedPane tab = go.AddComponent<VerticalTabbedPane>();
        go.name = "verTabbed";
        go.layer = p.layer;
        go.transform.parent = p.transform;
        return tab;
    }
    
	/// <summary>
	/// Creates the image.
	/// </summary>
	/// <returns>The image.</returns>
	/// <param name="p">P.</param>
	/// <param name="url">URL.</param>
	/// <param name="x">The x coordinate.</param>
	/// <param name="y">The y coordinate.</param>
	/// <param name="width">Width.</param>
	/// <param name="height">Height.</param>
    public static Image createImage(GameObject p, string url, int x = 0, int y = 0, int width = 50, int height = 50)
    {
        // Size and Url are set before parenting; setLocation is called after parenting.
        GameObject go = new GameObject();
        Image img = go.AddComponent<Image>();
        img.setSize(width, height);
        img.Url = url;
        go.name = "img";
        go.layer = p.layer;
        go.transform.parent = p.transform;
        img.setLocation(x, y, 0);
        return img;
    }
    
    /// <summary>
    /// 创建UIAtlasImage， Image脚本模型文件的替换脚本， 因为Image文件如果不停的执行加载，很容易报错
    /// </summary>
    /// <returns></returns>
    /// <param name="p"></param>
    /// <param name="url"></param>
    /// <param name="x"></param>
    /// <param name="y"></param>
    /// <param name="width"></param>
    /// <param name="height"></param>
    public static UIAtlasImage createUIAtlasImage(GameObject p, string url, int x = 0, int y = 0, int width = 50, int height = 50)
    {
        // Same call order as createImage, so callers can swap one factory for the other without
        // changing arguments.
        GameObject go = new GameObject();
        UIAtlasImage img = go.AddComponent<UIAtlasImage>();
        img.setSize(width, height);
        img.Url = url;
        go.name = "UIAtlasImage";
        go.layer = p.layer;
        go.transform.parent = p.transform;
        img.setLocation(x, y, 0f);
        return img;
    }

    public static UISlicedSprite createImageGrid(GameObject p,  float x = 0f, float y = 0f)
    {
        // Builds a bag-slot background from the "single_grid" sprite. Its scale is taken from
        // PackUtil.packBgWidth and packBgHeight before MakePixelPerfect is called.
        GameObject go1 = new GameObject();
        UISlicedSprite uiSlicedSprite = go1.AddComponent<UISlicedSprite>();
        go1.layer = p.layer;
        go1.transform.parent = p.transform;
        go1.name = "imageBg";
        go1.transform.localScale = Vector3.one;
        uiSlicedSprite.atlas = MyUISettings.atlas;
        uiSlicedSprite.spriteName = "single_grid";
        uiSlicedSprite.transform.localScale = new Vector3(PackUtil.packBgWidth, PackUtil.packBgHeight, 0);
        go1.transform.localPosition = new Vector3(x, y, 0);
        uiSlicedSprite.MakePixelPerfect();
        return uiSlicedSprite;
    }
    

	/// <summary>
	/// Creates the money icon.
	/// type 0是金币， 1是钻石，2是经验
	/// </summary>
	/// <returns>The money icon.</returns>
	/// <param name="p">P.</param>
	/// <param name="type">Type.</param>
	/// <param name="x">The x coordinate.</param>
	/// <param name="y">The y coordinate.</param>
	/// <param name="z">The z coordinate.</param>
	public static UISprite createMoneyIcon(GameObject p, int type, float x = 0f, float y = 0f, float z = -0.01f,int depth = 0)
	{		
		// The sprite name is formed as "money_" + type, for example type 2 gives "money_2". The
		// atlas is always MyUISettings.atlas, with no search across atlas2 or atlas3.
		GameObject go = createGameObject(p,x,y,z);
		UISprite sprite = go.AddComponent<UISprite>();				
		go.name = "moneyIcon";
		sprite.atlas = MyUISettings.atlas;
		sprite.spriteName = "money_"+type;
		sprite.MakePixelPerfect();
		sprite.depth = depth;
		return sprite;
	}

	/// <summary>
	/// Creates the scroll container.
	/// </summary>
	/// <returns>The scroll container.</returns>
	/// <param name="p">P.</param>
	public static ScrollContainer createScrollContainer(GameObject p)
	{
	    // Only creates and parents the container; the transform's scale and position are left as
	    // new GameObject produces them.
	    GameObject go = new GameObject();
	    ScrollContainer container = go.AddComponent<ScrollContainer>();
        go.name = "container";
        go.layer = p.layer;

        go.transform.parent = p.transform;
	    return container;

	}

	/// <summary>
	/// Creates the game object.
	/// </summary>
	/// <returns>The game object.</returns>
	/// <param name="p">P.</param>
	/// <param name="x">The x coordinate.</param>
	/// <param name="y">The y coordinate.</param>
	/// <param name="z">The z coordinate.</param>
	public static GameObject createGameObject(GameObject p,float x=0f,float y=0f,float z=0f)
	{		
        // Every call loads the "testGameObject" prefab from Resources and instantiates a fresh
        // copy, so the result carries whatever components that prefab has. Most sprite and label
        // factories in this class build on this object.
        GameObject go = GameObject.Instantiate(Resources.Load("testGameObject")) as GameObject;
		go.name = "gameObject";
        // A null parent is allowed. The object then stays at the scene root with the prefab's
        // layer, and the local rotation, scale and position below act as world values.
        if (p != null)
        {
            go.layer = p.layer;
            go.transform.parent = p.transform;
        }
	    // Rotation and scale are reset after parenting, so the object ends with an identity
	    // rotation, unit scale, and a position of exactly (x, y, z) relative to p.
	    go.transform.localRotation = Quaternion.identity;
	    go.transform.localScale = Vector3.one;
	    go.transform.localPosition = new Vector3 (x,y,z);
	    return go;
	}
    
    public static CustomButton createCustomButton(GameObject p, string btnName, string normalPath, string clickPath="", string disablePath="", int x=0,int y=0, int width = 50, int height =50)
    {
        // setLocation runs before the object is parented, unlike createButton. The component's
        // name is set last, which renames the GameObject to btnName.
        GameObject go = new GameObject();
        CustomButton btn = go.AddComponent<CustomButton>();
        btn.setSize(width, height);
        btn.setSpriteName(normalPath, clickPath, disablePath);  
        btn.setLocation(x, y, 0);
        go.layer = p.layer;
        go.transform.parent = p.transform;
        btn.name = btnName;
        return btn;
    }
    public static CustomInlayButton createCustomInlayButton(GameObject p ,string btnName, string normalPath, string clickPath= "", string disablePath = "",int x = 0,int y = 0, UIEventListener.VoidDelegate onClick = null,string atlasName = "MyUISettings",bool neesBold = true)
    {
        GameObject go = new GameObject();
        CustomInlayButton btn = go.AddComponent<CustomInlayButton>();
        // needBold must be set before setSpriteName, which receives the atlas name as its fourth
        // argument. The handler is assigned only when onClick is not null, so the button keeps its
        // own default otherwise.
        btn.needBold = neesBold;
        btn.setSpriteName(normalPath,clickPath,disablePath,atlasName);
        btn.setLocation(x,y,-10);
        go.layer = p.layer;
        go.transform.parent = p.transform;
        btn.name = btnName;
        if(onClick!=null){
            btn.onClick = onClick;
        }
        return btn;
    }
    /// <summary>
    /// The argument order is w, h, x, y, unlike most factories here, which take x and y first.
    /// setLocation receives only x and y.
    /// </summary>
    public static NumTextInput CreateNumTextInput(GameObject p,string name,int w,int h,int x,int y,VoidCallback confirmCallBack = null){
        GameObject go = new GameObject();
        NumTextInput numText = go.AddComponent<NumTextInput>();
        numText.setSize(w,h);
        numText.setLocation(x,y);
        numText.confirmCallBack = confirmCallBack;
        numText.name = name;
        go.layer = p.layer;
        go.transform.parent = p.transform;
        return numText;
    }
    
	/// <summary>
	/// Create the specified p and scriptable.
	/// </summary>
	/// <param name="p">P.</param>
	/// <param name="x">The x coordinate.</param>
	/// <param name="y">The y coordinate.</param>
	/// <param name="z">The z coordinate.</param>
	public static T create<T>(GameObject p,float x=0f,float y=0f,float z=0f) where T:Component
	{
		// Generic shortcut: gets a prepared object from createGameObject and attaches T.
		// createSlider, createUIInput and createByType use it for their parts.
		GameObject go = createGameObject (p,x,y,z);
		T fk = go.AddComponent<T> ();

		return fk;
	}

	/// <summary>
	/// 创建音量调节trackbar
	/// </summary>
	/// <returns>The volume.</returns>
	/// <param name="p">P.</param>
	/// <param name="lab">Lab.</param>
	/// <param name="name">Name.</param>
	/// <param name="x">The x coordinate.</param>
	/// <param name="y">The y coordinate.</param>
	/// <param name="z">The z coordinate.</param>
	public static VolumeSlider CreateVolume(GameObject p,string lab ,string name = "Volume",float x = 0f,float y=0f,float z = 0f)
	{
		// The GameObject is named in its constructor. The layer is not copied from p, so the
		// slider keeps the layer a new GameObject starts with.
		GameObject go = new GameObject(name);
		go.transform.parent = p.transform;
		VolumeSlider vol = go.AddComponent<VolumeSlider>();
		vol.SetText(lab);
		go.transform.localPosition = new Vector3(x,y,z);
		go.transform.localScale = Vector3.one;
		return vol;
	}

	/// <summary>
	/// 创建音效icon
	/// </summary>
	/// <returns>The sound effect icon.</returns>
	/// <param name="p">P.</param>
	/// <param name="name">Name.</param>
	/// <param name="x">The x coordinate.</param>
	/// <param name="y">The y coordinate.</param>
	/// <param name="z">The z coordinate.</param>
	public static SoundEffect_button CreateSoundEffect_Icon(GameObject p,string name = "Sound_Effect",float x = 0f,float y= 0f, float z = 0f)
	{
		// Same construction as CreateVolume; no text is set.
		GameObject go = new GameObject(name);
		go.transform.parent = p.transform;
		SoundEffect_button sound_ef = go.AddComponent<SoundEffect_button> ();
		go.transform.localPosition = new Vector3(x,y,z);
		go.transform.localScale = Vector3.one;
		return sound_ef;
	}
	/// <summary>
	/// 创建提示信息
	/// </summary>
	/// <returns>The tip label.</returns>
	/// <param name="text">Text.</param>
	/// <param name="x">The x coordinate.</param>
	/// <param name="y">The y coordinate.</param>
	public static UILabel CreateTipLabel(GameObject p,string text,int x,int y)
	{
		// The label is first built at 100 by 30 with font size 20. It is then switched to size 24
		// with a spacing of 1, and resized to its printed size with 5 extra units of width.
		// Example: printed 120 by 28 gives 125 by 28.
		UILabel label = createLabel(p, text,x, y, 100, 30, 20);
        label.fontSize = 24;
        label.spacingX = 1;
        label.SetDimensions (Convert.ToInt32(label.printedSize.x) + 5, Convert.ToInt32(label.printedSize.y));
        label.text = text;
		label.applyGradient = true; 
		// The pivot changes to Center only after resizing. The position is then reassigned, so (x,
		// y) becomes the tip's centre, not its left edge.
		label.pivot = UIWidget.Pivot.Center;
		label.name = "tipLabel";
        label.effectStyle = UILabel.Effect.Outline;
		label.gradientTop = new Color (1, .9f, .8f);
		label.gradientBottom  = new Color (1, .7f, .0f);
		label.transform.localPosition = new Vector3 (x,y);	

		return label;
	}

	/// <summary>
	/// 创建带贴图的btn
	/// </summary>
	/// <returns>The atlas button.</returns>
	/// <param name="p">P.</param>
	/// <param name="url">URL.</param>
	/// <param name="text">Text.</param>
	/// <param name="x">The x coordinate.</param>
	/// <param name="y">The y coordinate.</param>
	/// <param name="w">The width.</param>
	/// <param name="h">The height.</param>
	public static AtlasButton createAtlasBtn(GameObject p, string url, string text, float x, float y, int w, int h)
	{
		// The object is created at the origin and then moved to (x, y, -1), one unit in front of
		// siblings at z = 0. The text and size are applied before Url.
		GameObject go = createGameObject(p,0,0,0);
		go.transform.localPosition = new Vector3(x, y, -1);
		AtlasButton btn = go.AddComponent<AtlasButton>();
		btn.SetText(text);
		btn.setSize(w, h);       
		btn.Url = url;

		return btn;

	}

	/// <summary>
	/// Creates the type of the by.
	/// </summary>
	/// <returns>The by type.</returns>
	/// <param name="go">Go.</param>
	/// <param name="x">The x coordinate.</param>
	/// <param name="y">The y coordinate.</param>
	public static FightNumberEffect createByType(GameObject go ,int x=0 , int y=0){	
		// Reuses a pooled FightNumberEffect when one is available. Otherwise a new one is built
		// under go at (x, y, 0).
		FightNumberEffect numberEffect = PoolManager.getFromPool<FightNumberEffect>();
		if(numberEffect == null){
			numberEffect = create<FightNumberEffect>(go, x, y, 0);
		}else{
			// A pooled instance is taken out of the pool and given go's layer, parent and
			// position. It is activated last, after it is in place under its new parent.
			PoolManager.removeOne<FightNumberEffect>(numberEffect);
			numberEffect.gameObject.layer = go.layer;
			numberEffect.transform.parent = go.transform;
			numberEffect.transform.localPosition = new Vector3(x, y, 0);
			numberEffect.gameObject.SetActive(true);
		}
		return numberEffect;
	}

	/// <summary>
	/// Returns to pool by type and destroy.
	/// </summary>
	/// <returns><c>true</c>, if to pool by type and destroy was returned, <c>false</c> otherwise.</returns>
	/// <param name="p">P.</param>
	public static bool destroyByType<T>(MonoBehaviour p){
		// Pairs with createByType. If the pool accepts p, it is detached from its parent and
		// deactivated, and the method returns true. Otherwise its GameObject is destroyed and the
		// method returns false.
		Type type = typeof(T);
		if(PoolManager.returnToPool<T>(p)){
			p.transform.parent = null;
			p.gameObject.SetActive(false);
			return true;
		}else{
			GameObject.Destroy(p.gameObject);
			p = null;
			return false;
		}
	}
    public static UIFilledSprite createUIFilledSprite(GameObject p, string spriteName, float x = 0f, float y = 0f, UIEventListener.VoidDelegate onClick = null, UIAtlas atlas = null)
    {
        // Searches the three atlases in the same order as createUISprite, but has no "black_bg"
        // fallback and no error flag, and always forces the Filled type.
        if (atlas == null){
            if(MyUISettings.atlas.GetSprite(spriteName) != null){
                atlas = MyUISettings.atlas;
            }else if(MyUISettings.atlas2.GetSprite(spriteName) != null){
                atlas = MyUISettings.atlas2;
            }else if(MyUISettings.atlas3.GetSprite(spriteName) != null){
                atlas = MyUISettings.atlas3;
            }
        }

        UISpriteData ss = atlas.GetSprite(spriteName);
        GameObject go1 = createGameObject(p, x, y);
        UIFilledSprite sp = go1.AddComponent<UIFilledSprite>();
        sp.type = UIBasicSprite.Type.Filled;
        sp.depth = 0;
        // Every sprite made here is named "UIFilledSprite", whatever spriteName is, so several of
        // them cannot be told apart by name.
        sp.name = "UIFilledSprite";
        sp.atlas = atlas;
        sp.spriteName = spriteName;
        sp.MakePixelPerfect();
        if (onClick != null)
        {
            UIEventListener listener = UIEventListener.Get(sp.gameObject);
            listener.onClick = onClick;
            BoxCollider collider = sp.gameObject.AddComponent<BoxCollider>();
            collider.size = new Vector3(sp.width, sp.height, 0);
            sp.autoResizeBoxCollider = true;
        }

        return sp;
    }

    /// <summary>
    /// The caller must supply the atlas; there is no search. The position is applied by
    /// createGameObject and then set again on the transform after MakePixelPerfect.
    /// </summary>
    public static UISlicedSprite createSlicedSprite(GameObject p, string spriteName, UIAtlas atlas, float x = 0f, float y = 0f,float z = -0.01f, int depth = 0){

        GameObject go1 = createGameObject(p, x, y, z);
        UISlicedSprite sprite = go1.AddComponent<UISlicedSprite>();
		sprite.atlas = atlas;
        sprite.spriteName = spriteName;
        sprite.MakePixelPerfect();
        sprite.transform.localPosition = new Vector3(x, y, z);
        sprite.depth = depth;
        return sprite;
    }
    /// <summary>
    /// Has the same body and defaults as createSlicedSprite, so either name produces the same
    /// sprite.
    /// </summary>
    public static UISlicedSprite createUISlicedSprite(GameObject p, string spriteName, UIAtlas atlas, float x = 0f, float y = 0f,float z = -0.01f, int depth = 0){
        
        GameObject go1 = createGameObject(p, x, y, z);
        UISlicedSprite sprite = go1.AddComponent<UISlicedSprite>();
		sprite.atlas = atlas;
        sprite.spriteName = spriteName;
        sprite.MakePixelPerfect();
        sprite.transform.localPosition = new Vector3(x, y, z);
        sprite.depth = depth;
        
        
        return sprite;
    }
    public static InlayButtonForAIFuBen createInlayButton(GameObject p,string btnName,string normalPath,string clickPath,string disablePath,float x,float y,float z, UIEventListener.VoidDelegate onClick = null, string atlasName = "MyUISettings",float scaleValue = 1)
    {
        // The scale is uniform in x and y with z at 1. It is set before the sprites are assigned,
        // and needBold is always true, unlike createCustomInlayButton where it is a parameter.
        GameObject go = new GameObject();
        InlayButtonForAIFuBen btn = go.AddComponent<InlayButtonForAIFuBen>();
        btn.needBold = true;
        btn.setScale(new Vector3(scaleValue,scaleValue,1));
        btn.setSpriteName(normalPath,clickPath,disablePath,atlasName);
        btn.setLocation(x,y,z);
        go.layer = p.layer;
        go.transform.parent = p.transform;
        btn.name = btnName;
        if(onClick!=null){
            btn.onClick = onClick;
        }
        return btn;
    }
    public static VIPSprite CreateVIPSprite(GameObject p, int vipType, float x, float y, int w = 76, int h = 46)
	{
		// The object is created at the origin under p, and the parent is assigned again. The final
		// position (x, y) is set afterwards on the VIPSprite's transform.
		GameObject vipObj = createGameObject (p);
		vipObj.transform.parent = p.transform;
		VIPSprite vip = vipObj.AddComponent<VIPSprite>();
		vip.transform.localPosition = new Vector3 (x, y);
		vip.vipType = vipType;
		vip.name = "vipSprite";
		vip.SetSize(w,h);
		return vip;
	}

    /// <summary>
    /// The position is given both to createGameObject and to SetLocation, which also receives z,
    /// with a default of 10. The list passed in is stored as itemsList.
    /// </summary>
    public static PopupList CreatePopupList(GameObject p, List<object> items, int x, int y,int z = 10){
        GameObject popItemGo = createGameObject(p,x,y);
        PopupList popItem = popItemGo.AddComponent<PopupList>();
        popItem.SetLocation( x, y , z);
        popItem.itemsList = items;
        popItemGo.name = "PopupList";
        return popItem;
    }
    /// <summary>
    /// Shared by all createUISprite calls, it records whether the latest call fell back to
    /// "black_bg". It is reset at the start of each call and read before that call returns.
    /// </summary>
    private static bool isErrorIcon = false;
    /// <summary>
    /// A table of four rows with two ints each, read as moneyIconSize[row, column]; for example,
    /// moneyIconSize[3, 0] is 21.
    /// </summary>
    public static int[,] moneyIconSize = new int[,] { { 19, 19 }, { 19, 19 }, { 17, 20 }, { 21, 15 } };
}
