/*
 * A sprite button that keeps its settings in private fields until Start builds the background,
 * labels and collider, so setters called earlier only store values and Start applies them.
 * showState picks the state's sprite and finds it in the first main atlas that has it, or loads it
 * by path from a module atlas. NGUI's OnClick and OnPress drive selection toggling, the pressed
 * look and a frame-timer repeat click, while a once-a-second InvokeRepeating drives the countdown
 * below the button. dispose stops both timers before destroying the object.
 */
using System;
using UnityEngine;

namespace AssemblyCSharp
{
	/// <summary>
	/// Button drawn by sprites of an atlas, one per state ("normal", "click", "disable"), with a
	/// label on it, a label below it (text or a countdown), a tips mark, a number badge and an
	/// effect. The atlas is a main atlas ("MyUISettings") or a module atlas by name.
	/// </summary>
	public class CustomInlayButton : ActivityIcon
	{
		public const string STATE_NORMAL = "normal";
		public const string STATE_CLICK = "click";
		public const string STATE_DISABLE = "disable";

		/// <summary>
		/// Gets this gameObject on each click while enabled and on each repeat of a held click.
		/// </summary>
		public UIEventListener.VoidDelegate onClick;
		public UIEventListener.BoolDelegate onPress;
		public bool needBold = true;
		/// <summary>A click toggles the button between its normal and click states.</summary>
		public bool isChangeState = false;
		/// <summary>State shown when the button is made.</summary>
		public string initState = STATE_NORMAL;
		/// <summary>
		/// The state last shown; Start recomputes it from _enable and _selected.
		/// </summary>
		public string currentBtnState = STATE_NORMAL;
		public bool isHasTips = false;
		public bool isPlay = false;
		public string effectName = "GUI_xinshou_HDBJ";
		/// <summary>Holding the button down repeats its click.</summary>
		public bool isCanContinueClick = false;
		public object data;
		public UIAtlas atlas;
		public int fontSize = 20;

		private string normalName = "";
		private string clickName = "";
		private string disableName = "";
		private string atlasName = "MyUISettings";
		/// <summary>
		/// Size kept for Start and returned by width and height until the background exists.
		/// </summary>
		private int _width = 1;
		private int _height = 1;
		private int _depth = 0;
		private bool _selected = false;
		private bool _enable = true;
		private string text = "";
		private Vector3 labelPos = Vector3.zero;
		private Color labelColor = Color.white;
		private UILabel.Effect labelEffect = UILabel.Effect.Outline;
		private string bottomText = "";
		private int countDown = 0;
		private string countDownPrefix = "";
		private int numData = 0;
		private bool effectVisible = true;
		/// <summary>
		/// Frames held so far, counted by judgeTime and zeroed by StopContinueClick.
		/// </summary>
		private int pressTime = 0;

		private UIAtlasSimpleBg bg;
		private UILabel label;
		private UILabel bottomLabel;
		private UILabel numLabel;
		private UISprite tipsSprite;
		private UIEffect effect;
		private BoxCollider box;

		void Start ()
		{
			// the sprite is the button's own, as its callers find it (GetComponent<UISprite>)
			bg = gameObject.AddComponent<UIAtlasSimpleBg> ();
			bg.setSize (_width, _height);
			label = UICreate.createLabel (gameObject, "", 0, 0, 100, 30, fontSize);
			label.name = "label";
			label.pivot = UIWidget.Pivot.Center;
			bottomLabel = UICreate.createLabel (gameObject, "", 0, 0, 100, 30, 18);
			bottomLabel.name = "bottomLabel";
			bottomLabel.pivot = UIWidget.Pivot.Center;
			bottomLabel.effectStyle = UILabel.Effect.Outline;
			box = gameObject.AddComponent<BoxCollider> ();
			// initState is read only here: click makes the button start selected.
			if (initState == STATE_CLICK)
				_selected = true;
			currentBtnState = _enable ? (_selected ? STATE_CLICK : STATE_NORMAL) : STATE_DISABLE;
			// The background exists from here on, so the calls below apply what the setters stored
			// before Start.
			setDepth (_depth);
			showState (currentBtnState);
			refreshLabel ();
			refreshBottom ();
			ShowTips (isHasTips);
			setNumData (numData);
			box.enabled = _enable;
		}

		void Update ()
		{
			// the sprite's own size is known once its atlas is loaded
			if (bg != null && box != null) {
				Vector3 size = new Vector3 (bg.width, bg.height, 0f);
				if (box.size != size)
					box.size = size;
				// The bottom label sits 10 below the lower edge: a background 60 high puts it at y
				// -40.
				if (bottomLabel != null)
					bottomLabel.transform.localPosition = new Vector3 (0f, -bg.height / 2f - 10f, -1f);
			}
		}

		void OnDestroy ()
		{
			// Takes judgeTime and continueClick off the shared frame timer.
			StopContinueClick ();
		}

		/// <summary>Sprites of the three states; an empty name takes the normal one.</summary>
		public void setSpriteName (string normal, string click = "", string disable = "", string atlasName = "MyUISettings")
		{
			normalName = normal ?? "";
			// An empty click sprite falls back to normal; an empty disable sprite stays empty, so
			// showState grays the normal one instead.
			clickName = string.IsNullOrEmpty (click) ? normalName : click;
			disableName = disable ?? "";
			this.atlasName = atlasName;
			// Before Start the names are only stored; Start shows them.
			if (bg != null)
				showState (currentBtnState);
		}

		private void showState (string state)
		{
			currentBtnState = state;
			if (bg == null)
				return;
			// Click always takes clickName; disable takes disableName only when one was set.
			string sprite = normalName;
			if (state == STATE_CLICK)
				sprite = clickName;
			else if (state == STATE_DISABLE && disableName != "")
				sprite = disableName;
			// Main sprites are looked for in atlas, atlas2 and atlas3 in that order; when none has
			// it, atlas is used anyway.
			if (atlasName == "MyUISettings") {
				UIAtlas found = null;
				if (MyUISettings.atlas != null && MyUISettings.atlas.GetSprite (sprite) != null)
					found = MyUISettings.atlas;
				else if (MyUISettings.atlas2 != null && MyUISettings.atlas2.GetSprite (sprite) != null)
					found = MyUISettings.atlas2;
				else if (MyUISettings.atlas3 != null && MyUISettings.atlas3.GetSprite (sprite) != null)
					found = MyUISettings.atlas3;
				atlas = found != null ? found : MyUISettings.atlas;
				bg.setUIAtlas (atlas, sprite);
			} else {
				// Module sprites are loaded by path from the named atlas, and atlas is read back
				// from bg.
				bg.Url = UrlManager.ModuleAtlasPath (atlasName, sprite, "uiatlas");
				atlas = bg.atlas;
			}
			// a disabled button without its own sprite is drawn gray
			bg.setGray (state == STATE_DISABLE && disableName == "");
		}

		public void showNormalState ()
		{
			showState (STATE_NORMAL);
		}

		public void showClickState ()
		{
			showState (STATE_CLICK);
		}

		public void showDisableState ()
		{
			showState (STATE_DISABLE);
		}

		public bool Selected {
			get { return _selected; }
			set {
				_selected = value;
				// While disabled only the flag changes; setEnable(true) shows it later.
				if (_enable)
					showState (value ? STATE_CLICK : STATE_NORMAL);
			}
		}

		public void setEnable (bool enable)
		{
			_enable = enable;
			if (box != null)
				box.enabled = enable;
			showState (enable ? (_selected ? STATE_CLICK : STATE_NORMAL) : STATE_DISABLE);
		}

		void OnClick ()
		{
			if (!_enable)
				return;
			// A toggle button flips selection here; a plain one gets its pressed look only in
			// OnPress.
			if (isChangeState)
				Selected = !_selected;
			AudioUtil.playClickBtnSound ();
			if (onClick != null)
				onClick (gameObject);
		}

		void OnPress (bool pressed)
		{
			if (!_enable)
				return;
			// Toggle buttons keep their look while held; others show click while held and go back
			// to their selection on release.
			if (!isChangeState)
				showState (pressed ? STATE_CLICK : (_selected ? STATE_CLICK : STATE_NORMAL));
			if (onPress != null)
				onPress (gameObject, pressed);
			// Holding puts judgeTime on the frame timer to run each frame; release removes both
			// stages.
			if (isCanContinueClick) {
				if (pressed)
					FrameTimerManager.getInstance ("default").add (1, 0, judgeTime);
				else
					StopContinueClick ();
			}
		}

		/// <summary>Held for 15 frames, the click repeats every 10 frames until let go.</summary>
		private void judgeTime ()
		{
			pressTime++;
			if (pressTime >= 15) {
				// StopContinueClick removes judgeTime and zeroes the count before continueClick is
				// added.
				StopContinueClick ();
				FrameTimerManager.getInstance ("default").add (10, 0, continueClick);
			}
		}

		private void continueClick ()
		{
			// Repeats call onClick only, without the click sound or selection toggle of OnClick.
			if (onClick != null)
				onClick (gameObject);
		}

		public void StopContinueClick ()
		{
			FrameTimerManager.getInstance ("default").remove (judgeTime);
			FrameTimerManager.getInstance ("default").remove (continueClick);
			pressTime = 0;
		}

		/// <summary>Text on the button, or with isBottom the text below it (which stops a countdown).</summary>
		public void setText (string txt, bool isBottom = false)
		{
			if (isBottom) {
				// Setting bottom text ends any countdown, since refreshBottom shows a running
				// countdown in place of the text.
				stopCountDown ();
				bottomText = txt ?? "";
				refreshBottom ();
			} else {
				text = txt ?? "";
				refreshLabel ();
			}
		}

		private void refreshLabel ()
		{
			if (label == null)
				return;
			label.fontSize = fontSize;
			// Empty text stays empty rather than bare markup.
			label.text = needBold && text != "" ? "[b]" + text + "[-]" : text;
			label.color = labelColor;
			label.effectStyle = labelEffect;
			label.transform.localPosition = labelPos;
			label.depth = _depth + 2;
		}

		public void setTextlabelPosition (Vector3 pos)
		{
			labelPos = pos;
			refreshLabel ();
		}

		public void setTextlabelColor (Color color)
		{
			labelColor = color;
			refreshLabel ();
		}

		public void setTextEffect (UILabel.Effect e)
		{
			labelEffect = e;
			refreshLabel ();
		}

		/// <summary>Counts down the seconds below the button.</summary>
		public void setCountDown (int seconds)
		{
			setCountDownWithLabel ("", seconds);
		}

		public void setCountDownWithLabel (string prefix, int seconds)
		{
			// A new countdown replaces a running one; 0 or less just shows the bottom text.
			stopCountDown ();
			countDownPrefix = prefix ?? "";
			countDown = seconds;
			refreshBottom ();
			// Invoked by name, so onSecond must keep this name; the first tick comes one second
			// later.
			if (countDown > 0)
				InvokeRepeating ("onSecond", 1f, 1f);
		}

		private void onSecond ()
		{
			// Example: setCountDown(2) shows 2 seconds, then 1, then at 0 stops and shows the
			// bottom text.
			countDown--;
			if (countDown <= 0)
				stopCountDown ();
			refreshBottom ();
		}

		private void stopCountDown ()
		{
			CancelInvoke ("onSecond");
			countDown = 0;
			countDownPrefix = "";
		}

		private void refreshBottom ()
		{
			if (bottomLabel == null)
				return;
			if (countDown > 0)
				bottomLabel.text = countDownPrefix + TimeTransform.getInstance ().transSeconds6 (countDown);
			else
				bottomLabel.text = bottomText;
			bottomLabel.depth = _depth + 2;
		}

		public void ShowTips (bool show)
		{
			isHasTips = show;
			if (bg == null)
				return;
			// Made on the first show and later only hidden or shown, placed from bg's size at that
			// moment: a 100 by 60 background puts it at (45, 20).
			if (show && tipsSprite == null) {
				tipsSprite = UICreate.createUISprite (gameObject, "tipsIcon", bg.width / 2f - 5f, bg.height / 2f - 10f);
				tipsSprite.name = "tipsSprite";
				tipsSprite.depth = _depth + 3;
			}
			if (tipsSprite != null)
				tipsSprite.gameObject.SetActive (show);
		}

		/// <summary>Number badge on the button; 0 hides it.</summary>
		public void setNumData (int num)
		{
			numData = num;
			if (bg == null)
				return;
			// Made on the first call after Start even for 0, then moved each call to the same
			// corner as the tips mark.
			if (numLabel == null) {
				numLabel = UICreate.createLabel (gameObject, "", 0, 0, 30, 20, 16);
				numLabel.name = "num";
				numLabel.pivot = UIWidget.Pivot.Center;
			}
			numLabel.transform.localPosition = new Vector3 (bg.width / 2f - 5f, bg.height / 2f - 10f, -1f);
			numLabel.depth = _depth + 4;
			// 0 or less gives empty text, which hides the badge.
			numLabel.text = num > 0 ? num.ToString () : "";
		}

		public void playEffects (bool play)
		{
			isPlay = play;
			// The effect is made once and shown as effectVisible says; stopping destroys it, so
			// the next play loads it again.
			if (play) {
				if (effect == null)
					effect = UICreate.createEffect (gameObject, UrlManager.ModelPath (effectName, "effects"), 0f, 0f, -1f);
				effect.gameObject.SetActive (effectVisible);
			} else if (effect != null) {
				UnityEngine.Object.Destroy (effect.gameObject);
				effect = null;
			}
		}

		public void setEffectVisible (bool visible)
		{
			effectVisible = visible;
			if (effect != null)
				effect.gameObject.SetActive (visible);
		}

		public void setSize (int w, int h)
		{
			_width = w;
			_height = h;
			if (bg != null)
				bg.setSize (w, h);
		}

		public void setLocation (float x, float y, float z = 0f)
		{
			transform.localPosition = new Vector3 (x, y, z);
		}

		public void setScale (Vector3 scale)
		{
			transform.localScale = scale;
		}

		/// <summary>
		/// Layers: background d, both labels d+2, tips d+3; the badge takes d+4 in setNumData.
		/// </summary>
		public void setDepth (int d)
		{
			_depth = d;
			if (bg != null)
				bg.depth = d;
			if (label != null)
				label.depth = d + 2;
			if (bottomLabel != null)
				bottomLabel.depth = d + 2;
			if (tipsSprite != null)
				tipsSprite.depth = d + 3;
		}

		public int depth {
			get { return _depth; }
			set { setDepth (value); }
		}

		public override int width {
			// The stored size before Start, the background's after.
			get { return bg != null ? bg.width : _width; }
			set { setSize (value, _height); }
		}

		public override int height {
			get { return bg != null ? bg.height : _height; }
			set { setSize (_width, value); }
		}

		public void dispose ()
		{
			// Stops the countdown and held-click repeat, lets bg clean up, then destroys the whole
			// object.
			stopCountDown ();
			StopContinueClick ();
			if (bg != null)
				bg.Clean ();
			UnityEngine.Object.Destroy (gameObject);
		}
	}
}
