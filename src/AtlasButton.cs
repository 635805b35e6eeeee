/*
 * A NewBieButton that, on Start, builds a sliced atlas background, a centred label and a
 * BoxCollider from size, url, depth, text and style values set beforehand. Setters called before
 * Start only store values. Once the children exist, SetText, SetBtnGray and
 * setLabelTextEffectStyle also update them directly. A press swaps the background between the
 * normal and selected urls through NGUI's OnPress notification, a click runs onClick and then the
 * click sound, and gray mode disables the collider.
 */
using System;
using UnityEngine;
using AssemblyCSharp;

public class AtlasButton:NewBieButton
{
	private int _width = 1;
	private int _height = 1;
	private UIAtlasSimpleBg btnBg;
	private UILabel label;
	private int depth = 2;
	private string normalUrl;
	public UIEventListener.VoidDelegate onClick;
	private bool isChange = false;
	private string text = null;
	private UILabel.Effect effect = UILabel.Effect.Outline;
	public bool needStyle = true;
	private BoxCollider bc;
	public  string SelectedUrl {
		get{ return selectedUrl;}
		// Falls back to the current Url on null or empty input, so Url must be set first for the
		// fallback to hold a value.
		set {
			if(string.IsNullOrEmpty(value))
				selectedUrl = this.Url;
			else
				selectedUrl = value;
		}
	}
	private string selectedUrl;

	public string EnableUrl {
		set {
			if(string.IsNullOrEmpty(value))
				enableUrl = this.Url;
			else
				enableUrl = value;
		}
	}
	private string enableUrl;
    public bool _isGray = false;

	void Start() {
		this.CreateChildren ();
	}

	private void CreateChildren() {
		this.btnBg = UICreate.createUIAtlasSimpleBg(this.gameObject, normalUrl, 0, 0, this._width, this._height);
		this.btnBg.SetDimensions(_width, _height);
		this.btnBg.name = "bg";
		this.btnBg.depth = this.depth;
		this.btnBg.type = UIAtlasSimpleBg.Type.Sliced;

		this.label = UICreate.createLabel (this.gameObject, "", 0, 0, 100, 30, 20);
		this.label.spacingX = 2;
		this.label.pivot = UIWidget.Pivot.Center;
		this.label.name = "Label";
		this.label.depth = this.depth + 2;
		label.transform.localPosition = Vector3.zero;
		if(needStyle)
		{
			this.label.color = Color.yellow;
			this.label.effectStyle = UILabel.Effect.Outline;
			this.label.effectColor = Color.black;
			this.label.text = "[b]" + text + "[-]";
		}
		else
		{
			this.label.color = Color.white;
			this.label.effectStyle = UILabel.Effect.Shadow;
			this.label.effectColor = Color.black;
			this.label.text = text;
		}

        // Only a stored effect other than the default Outline replaces the style chosen by
        // needStyle above.
        if (effect != UILabel.Effect.Outline)
        {
            this.label.effectStyle = effect;            
        }

		this.bc = this.gameObject.AddComponent<BoxCollider>();
		this.bc.size = new Vector2(this._width, this._height);
		this.bc.center = Vector3.zero;
		 UIEventListener listener = UIEventListener.Get (this.gameObject);
		// The value of onClick at Start is what gets subscribed, so assigning onClick after Start
		// does not reach the listener.
		listener.onClick += this.onClick;
		listener.onClick += this.OnChange;

		// Applies a gray state that SetBtnGray stored before the children existed.
		SetBtnGray (this._isGray);

	}

	private void OnChange(GameObject go) {
		AudioUtil.playClickBtnSound();
	}

	/// <summary>
	/// NGUI calls this on press and release; the background shows selectedUrl while held and
	/// normalUrl after release.
	/// </summary>
	private void OnPress(bool pressed) {
		if (this.btnBg)
			this.btnBg.Url = pressed ? selectedUrl : normalUrl;
	}

	/// <summary>
	/// Only affects children built later in Start; an existing background and collider are not
	/// resized.
	/// </summary>
	public void setSize(int w, int h) {
		this._width = w;
		this._height = h;
	}

	public override int width {
		get {
			return this._width;
		}

		set {
			this._width = value;
		}
	}


	public override int height {
		get {
			return this._height;
		}
		
		set {
			this._height = value;
		}
	}

	public string Url {
		get {
			return this.normalUrl;
		}
		set {
			this.normalUrl = value;
		}
	}

	public void SetLocation(float x, float y, float z = 0) {
		this.gameObject.transform.localPosition = new Vector3(x, y, z);
	}

	public void SetLabelLocation(float x, float y, float z = 0) {
		if (this.label != null) {
			this.label.transform.localPosition = new Vector3(x, y, z);
		}
	}

	public void SetText(string text) {
        this.text = text;
        if (this.label != null)
        {
            if(needStyle)
            {
                this.label.text = "[b]" + text + "[-]";
            }
            else
            {
                this.label.text = text;
            }
        }
	}
    /// <summary>
    /// Destroys the UILabel component and builds a fresh one from the stored text, without
    /// reapplying the needStyle colour and effect.
    /// </summary>
    public void ResetLabel()
    {
        if (this.label != null)
        {
            UnityEngine.Object.Destroy(this.label);
        }

        this.label = UICreate.createLabel(this.gameObject, this.text, 0, 0, 100, 30, 20);
        this.label.spacingX = 2;
        this.label.pivot = UIWidget.Pivot.Center;
        this.label.name = "Label";
        this.label.depth = this.depth + 2;
        label.transform.localPosition = Vector3.zero;
    }
	public void SetBtnGray(bool isGray) {
        _isGray = isGray;
		if (this.btnBg == null || this.label == null)
			return;

		if (!isGray) {
			this.btnBg.Url = this.normalUrl;
			this.btnBg.color = Color.white;
		} else {
			// With no enable url the background is tinted instead of swapping its sprite.
			if(string.IsNullOrEmpty(this.enableUrl))
				this.btnBg.color = new Color (0, 255, 255, 255);
			else
				this.btnBg.Url = enableUrl;
		}
		
		// Disabling the collider is what stops clicks and presses while gray. When ungrayed, the
		// label returns to the colour that needStyle selects.
		this.bc.enabled = (isGray ? false : true);
        this.label.color = isGray ? Color.gray : (needStyle ? Color.yellow : Color.white);
    }

	public void SetDepth(int d){
		this.depth = d;
	}

	void Update() {
		
	}

	/// <summary>
	/// Drops the references to the background and label; the collider and the click listener stay
	/// on the object.
	/// </summary>
	public void Clean() {
        if (this.btnBg)
		{
			this.btnBg.Clean();
			this.btnBg = null;
		}

		if (this.label)
		{		
			this.label.text = "";
			this.label = null;
		}
	}

    public void setLabelTextEffectStyle(UILabel.Effect e)
    {
        this.effect = e;
        if (this.label != null)
            this.label.effectStyle = this.effect;
    }
}
