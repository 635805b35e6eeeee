/*
 * Draws the pet evolution map: three phase backgrounds that iTween moves and scales so the
 * selected one is enlarged, a line and an effect for each phase, and ten progress balls placed
 * from config. Start builds every widget, so setMap must run after it. setMap creates the three
 * effects once, moves the backgrounds when the phase changes, and starts setSkillBalls.
 * setSkillBalls waits for the move, then places and reveals the balls and clears the window's
 * b_ArrowBtn flag.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using AssemblyCSharp;
using Proto;

public class petsEvolutionMap : MonoBehaviour
{
	private List<UIAtlasSimpleBg> skillBalls = new List<UIAtlasSimpleBg> ();
	private UILabel titleText;
	private SimpleBg petsEvolutionBg;
	private UIEffect ZhuQueEffect;
	private UIEffect QinglongEffect;
	private UIEffect XuanWuEffect;
	private List<UIAtlasSimpleBg> bgList = new List<UIAtlasSimpleBg> ();
	private List<UIAtlasSimpleBg> XianList = new List<UIAtlasSimpleBg> ();
	private List<UIEffect> effectList = new List<UIEffect> ();
	/// <summary>
	/// Index of the phase currently shown (0 to 2). Starting at 3 makes the first setMap call count
	/// as a change, so it triggers move.
	/// </summary>
	int phase = 3;
	private GameObject effectObj;
	private GameObject starsObj;
	/// <summary>
	/// The three target slots for the backgrounds; move always puts the selected background in slot
	/// 2.
	/// </summary>
	List<Vector3> Pos = new List<Vector3> {
		new Vector3 (120f, -105f, 0f),
		new Vector3 (583f, -105f, 0f),
		new Vector3 (381f, -257f, 0f)
	};
	bool b_Anim = false;

	void Start ()
	{
		starsObj = UICreate.createGameObject (gameObject, 0, 0, 0);
		starsObj.AddComponent<UIPanel> ();
		UIPanel _panel = starsObj.GetComponent<UIPanel> ();
		if (_panel != null) {
			// A separate panel one depth above the evolution window, with its render queue
			// starting at 3400, so the balls draw over the map.
			_panel.depth = petsEvolutionWindow.depth + 1;
			_panel.renderQueue = UIPanel.RenderQueue.StartAt;
			_panel.startingRenderQueue = 3400;
		}
		// Ten balls, matching the ten position entries that setSkillBalls reads for each phase.
		// They stay off-screen at (-1000, 1000) until they are placed.
		for (int i = 0; i < 10; i ++) {
			UIAtlasSimpleBg skillBall = UICreate.createUIAtlasSimpleBg (starsObj, UrlManager.ModuleAtlasPath ("petsEvolution", "disable", "uiatlas"), -1000, 1000, 1, 1, 0);
			skillBall.depth = 5;
			skillBalls.Add (skillBall);
		}
		titleText = UICreate.createLabel (gameObject, "", 0, 0, 100, 30, 20);
		titleText.pivot = UIWidget.Pivot.Center;
		titleText.transform.localPosition = new Vector3 (350, -66f, 0f);
		titleText.depth = 2;
		petsEvolutionBg = UICreate.createSimpleBg (gameObject, UrlManager.GetImagesPath ("petsEvolution/petsEvolutionBg.png"), 491, -280, 0, 0, 0);
		petsEvolutionBg.depth = 0;
		
		// Backgrounds are added in the order 0 ZhuQue, 1 Qinglong, 2 XuanWu. That index is the
		// phase used by move, effectList and XianList.
		UIAtlasSimpleBg bg = UICreate.createUIAtlasSimpleBg (gameObject, UrlManager.ModuleAtlasPath ("petsEvolution", "ZhuQue", "uiatlas"), 110f, -128f, 428, 395, 0);
		bg.depth = 2;
		bgList.Add (bg);
		
		UIAtlasSimpleBg bg1 = UICreate.createUIAtlasSimpleBg (gameObject, UrlManager.ModuleAtlasPath ("petsEvolution", "Qinglong", "uiatlas"), 381, -257, 445, 338, 0);
		bg1.depth = 2;
		bgList.Add (bg1);
		
		UIAtlasSimpleBg bg2 = UICreate.createUIAtlasSimpleBg (gameObject, UrlManager.ModuleAtlasPath ("petsEvolution", "XuanWu", "uiatlas"), 600, -128, 435, 333, 0);
		bg2.depth = 2;
		bgList.Add (bg2);
		UIAtlasSimpleBg txt = UICreate.createUIAtlasSimpleBg (bg.gameObject, UrlManager.ModuleAtlasPath ("petsEvolution", "ZhuQue_name", "uiatlas"), -200f, 75, 1, 1, 0);
		txt.depth = 4;
		UIAtlasSimpleBg txt1 = UICreate.createUIAtlasSimpleBg (bg1.gameObject, UrlManager.ModuleAtlasPath ("petsEvolution", "Qinglong_name", "uiatlas"), -210, 90, 1, 1, 0);
		txt1.depth = 4;
		UIAtlasSimpleBg txt2 = UICreate.createUIAtlasSimpleBg (bg2.gameObject, UrlManager.ModuleAtlasPath ("petsEvolution", "XuanWu_name", "uiatlas"), -175, 75, 1, 1, 0);
		txt2.depth = 4;
		UIAtlasSimpleBg arrow = UICreate.createUIAtlasSimpleBg (gameObject, UrlManager.ModuleAtlasPath ("petsEvolution", "ZhuQue_Xian", "uiatlas"), 400, -282f, 1, 1, 0);
		arrow.depth = 3;
		XianList.Add (arrow);
		UIAtlasSimpleBg arrow1 = UICreate.createUIAtlasSimpleBg (gameObject, UrlManager.ModuleAtlasPath ("petsEvolution", "Qinglong_Xian", "uiatlas"), 390, -265, 1, 1, 0);
		arrow1.depth = 3;
		XianList.Add (arrow1);
		UIAtlasSimpleBg arrow2 = UICreate.createUIAtlasSimpleBg (gameObject, UrlManager.ModuleAtlasPath ("petsEvolution", "XuanWu_Xian", "uiatlas"), 405, -257f, 1, 1, 0);
		arrow2.depth = 3;
		XianList.Add (arrow2);
	}

	/// <summary>
	/// Hides the lines, balls and effects, then rotates the backgrounds into the three slots. The
	/// index steps down by one for each slot and wraps from 0 to 2, so after three steps it is back
	/// at the selected one. That background lands in Pos[2] at full scale and depth 3. For example,
	/// with _count = 0, slots 0, 1 and 2 receive backgrounds 2, 1 and 0.
	/// </summary>
	public void move (int _count)
	{
		foreach (UIAtlasSimpleBg bg in XianList) {
			bg.gameObject.SetActive (false);
		}
		foreach (UIAtlasSimpleBg bg in skillBalls) {
			bg.gameObject.SetActive (false);
		}
		foreach (UIEffect bg in effectList) {
			bg.gameObject.SetActive (false);
		}
		int count = _count;
		for (int i = 0; i < 3; i ++) {
			if (_count > 0)
				_count--;
			else
				_count = 2;
			Hashtable args = new Hashtable ();
			args.Add ("time", 1f);
			args.Add ("Position", Pos [i]);
			if (count == _count) {
				args.Add ("scale", new Vector3 (1, 1, 1));
				bgList [_count].depth = 3;
			} else {
				args.Add ("scale", new Vector3 (0.4f, 0.4f, 0));
				bgList [_count].depth = 2;
			}
			// The same args table drives both tweens, and "islocal" makes the position local.
			args.Add ("islocal", true);
			iTween.ScaleTo (bgList [_count].gameObject, args);
			iTween.MoveTo (bgList [_count].gameObject, args);
		}
	}

	/// <summary>
	/// Each effect is created only while its field is null, so after the first call effectList
	/// holds the three effects in background order.
	/// </summary>
	public void setMap (ProtoBeastEvolve data, int phase)
	{
		if (ZhuQueEffect == null) {
			ZhuQueEffect = UICreate.createEffect (bgList [0].gameObject, UrlManager.ModelPath (string.Format ("{0}", "GUI_CWJINHUA_bird"), "effects/pet"), 0, 0, 0);
			ZhuQueEffect.transform.localPosition = new Vector3 (9, 0, 0);
			effectList.Add (ZhuQueEffect);
		}
		if (QinglongEffect == null) {
			QinglongEffect = UICreate.createEffect (bgList [1].gameObject, UrlManager.ModelPath (string.Format ("{0}", "GUI_CWJINHUA_dragon"), "effects/pet"), 0, 0, 0);
			QinglongEffect.transform.localPosition = new Vector3 (8, 0, 0);
			effectList.Add (QinglongEffect);
		}
		if (XuanWuEffect == null) {
			XuanWuEffect = UICreate.createEffect (bgList [2].gameObject, UrlManager.ModelPath (string.Format ("{0}", "GUI_CWJINHUA_turtle"), "effects/pet"), 0, 0, 0);
			XuanWuEffect.transform.localPosition = new Vector3 (0, 0, 0);
			effectList.Add (XuanWuEffect);
		}
		if (this.phase != phase) {
			//需要移动
			move (phase);
		}
		List<object> Arr = JsonUtil.getMiniObject (MountEvolutionConfig.getEvolutionConfig (), (phase + 1) + ".position") as List<object>;

		// Waits longer when the phase changed, so that the move tween plays first; this.phase is
		// updated only after this comparison.
		StartCoroutine (setSkillBalls (data, phase, this.phase == phase ? false : true));
		this.phase = phase;
	}

	/// <summary>
	/// Shows the phase's effect, then waits 0.8 s after a move or until the end of the frame
	/// otherwise. It then sets each ball's sprite and position from "&lt;phase + 1&gt;.position"
	/// while keeping the ball hidden. It shows them one per frame after a move, or all in the same
	/// frame otherwise.
	/// </summary>
	private IEnumerator setSkillBalls (ProtoBeastEvolve data, int phase, bool isWait)
	{
		if (effectList.Count != 0) {
			effectList [phase].gameObject.SetActive (true);
		}
		if (isWait)
			yield return new WaitForSeconds (0.8f);
		else
			yield return new WaitForEndOfFrame ();
		List<object> Arr = JsonUtil.getMiniObject (MountEvolutionConfig.getEvolutionConfig (), (phase + 1) + ".position") as List<object>;
		for (int j = 0; j < 10; j ++) {
			List<object> pos = Arr [j] as List<object>;
			int isActive = 0;
			int maxlvl = 0;
			// Below MAX_LVL, the ones digit sets the progress: balls before it are active, the
			// ball at that index is next, and the rest are disabled. For example, lvl 23 gives
			// maxlvl 3, so balls 0 to 2 are active, ball 3 is next and balls 4 to 9 are disabled.
			// At MAX_LVL or above, every ball is active.
			if (data.lvl < petsEvolutionWindow.MAX_LVL) {
				//升阶
				if (data.lvl < 10) {
					maxlvl = data.lvl;
				} else {
					maxlvl = data.lvl % 10;
				}
				if (maxlvl > j) {
					isActive = 1;
				} else if (maxlvl == j) {
					isActive = 2;
				}
			} else {
				isActive = 1;
				maxlvl = data.lvl % 10;
			}
			// Shows the tens digit and maxlvl, so lvl 23 gives 2 and 3. The same values are
			// written on every pass.
			titleText.text = string.Format (LanUtil.getValue ("112542"), data.lvl / 10, maxlvl);
			string name = "disable";
			if (isActive == 1) {
				name = "active";
			} else if (isActive == 2) {
				name = "activate";
			}
			skillBalls [j].Url = UrlManager.ModuleAtlasPath ("petsEvolution", name, "uiatlas");
			// The cast requires each coordinate to be stored boxed as a long; a value of any other
			// type throws here.
			skillBalls [j].transform.localPosition = new Vector3 ((long)pos [0], (long)pos [1]);
			skillBalls [j].gameObject.SetActive (false);
		}

		XianList [phase].gameObject.SetActive (true);
		for (int i = 0; i<10; i ++) {
			if (isWait)
				yield return new WaitForEndOfFrame ();
			skillBalls [i].gameObject.SetActive (true);
		}
		petsEvolutionWindow.instance.b_ArrowBtn = false;
	}

	/// <summary>
	/// Calls Clean on the sprites of all three atlas lists and then empties them.
	/// </summary>
	void OnDestroy ()
	{
		UIAtlasSimpleBg bg;
		foreach (UIAtlasSimpleBg _bg in skillBalls) {
			bg = _bg;
			bg.Clean ();
		}
		skillBalls.Clear ();
		foreach (UIAtlasSimpleBg _bg in bgList) {
			bg = _bg;
			bg.Clean ();
		}
		bgList.Clear ();
		foreach (UIAtlasSimpleBg _bg in XianList) {
			bg = _bg;
			bg.Clean ();
		}
		XianList.Clear ();
	}

	/// <summary>
	/// Shows the first evolve entry of the message as phase 0.
	/// </summary>
	internal void setData (Proto51400502 msg)
	{
		setMap (msg.beast_evolve [0], 0);
	}
}
