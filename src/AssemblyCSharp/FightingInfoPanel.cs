/*
 * Builds and drives an on-screen bar for a two-sided faction fight: left fighter (A) and right
 * fighter (B) each get a head image, name, level, two filled bars and an HP percentage, with a
 * shared countdown in the middle. Start creates every widget under a child of the main panel and
 * fills them if fight data already exists. setData copies names, levels and portraits and starts
 * the timer, while updateData refreshes the bars and percentages from
 * FactionFightingUtil.fightingData. The countdown runs on Unity's InvokeRepeating and can chain
 * into a second phase, and dispose tears everything down.
 */
using UnityEngine;

namespace AssemblyCSharp
{
	public class FightingInfoPanel : MonoBehaviour
	{
		private GameObject content;
		private UIAtlasSimpleBg headImage;
		private UILabel nameLabel, lvLabel, lvLabel2;
		private UIAtlasUIFilledSprite manaBar, hpBar;
		private UILabel persent1, persent2;

		private UIAtlasSimpleBg headImage2;
		private UILabel nameLabel2;
		private UIAtlasUIFilledSprite manaBar2, hpBar2;

		/// <summary>
		/// Last fight snapshot read from FactionFightingUtil.fightingData; stopCountDown reads and
		/// advances its currState.
		/// </summary>
		private FactionFightingVO data;

		private UIAtlasSimpleBg bg;
		private UIAtlasSimpleBg topBg;
		private UIAtlasSimpleBg titleBg;
		private NumberImage countdown;
		private GameObject myContent;
		/// <summary>
		/// Seconds left on the countdown, decremented once per second by countDown.
		/// </summary>
		private int time;

		public int WIDTH = 960;
		/// <summary>
		/// setLocation stores these; Start reads fightingY for the initial vertical position.
		/// </summary>
		public int fightingX = 0;
		public int fightingY = 0;
		/// <summary>
		/// Start reads this for the initial active state, so setVisible called before Start still
		/// takes effect.
		/// </summary>
		public bool _show = false;

		// Use this for initialization
		void Start ()
		{
			// Builds the widget tree once; each widget is guarded by a null check so a field that
			// is already set is not created twice.
			GameObject a = DataUtils.getMainPanelGo;
			content = new GameObject ();
			content.name = "FightingInfoPanel";
			content.layer = a.layer;
			content.transform.parent = a.transform;
			float rate = GlobalVar.fullScreenWidth / 1136;
			content.transform.localScale = new Vector3 (rate, rate, 1);
			content.transform.localPosition = new Vector3 (0, fightingY);
			content.gameObject.SetActive (_show);
			myContent = UICreate.createGameObject (content, 0, 0, 0);
			// Shifting the container by -480 lets children use a 0..960 layout, with side A near x
			// 0 and side B mirrored near x 960.
			myContent.transform.localPosition = new Vector3 (-480, 0, 0);
			myContent.transform.localScale = new Vector3 (1, 1, 1);
			myContent.transform.localEulerAngles = new Vector3 (0, 0, 0);

			if (bg == null) {
				bg = UICreate.createUIAtlasSimpleBg (myContent, UrlManager.ModuleAtlasPath ("factionfighting", "proBg"), 397, -255, 960, 82);
				bg.setLocation (480, -44, 0.2f);
				bg.setDepth (0);
				// Sliced sprites stretch to the 1109x82 size without distorting their borders.
				bg.type = UISprite.Type.Sliced;
				bg.SetDimensions (1109, 82);
			}
			if (titleBg == null) {
				titleBg = UICreate.createUIAtlasSimpleBg (myContent,UrlManager.ModuleAtlasPath("factionfighting","middle"),397,-255,1,1);
				titleBg.setLocation(480, -44, 0.2f);
				titleBg.setDepth(0);
			}
			if (persent1 == null) {
				persent1 = UICreate.createLabel (myContent, "", 0, 0, 100, 30, 20);
				persent1.depth = 5;
				persent1.name = "persent1";
				persent1.pivot = UIWidget.Pivot.Right;
				persent1.transform.localPosition = new Vector3 (185, -19, 0);
				persent1.text = "100%";
				persent1.effectStyle = UILabel.Effect.None;
			}
			if (persent2 == null) {
				persent2 = UICreate.createLabel (myContent, "", 0, 0, 100, 30, 20);
				persent2.depth = 5;
				persent2.name = "persent2";
				persent2.pivot = UIWidget.Pivot.Right;
				persent2.transform.localPosition = new Vector3 (825, -19, 0);
				persent2.text = "100%";
				persent2.effectStyle = UILabel.Effect.None;
			}
			if (headImage == null) {
				headImage = UICreate.createUIAtlasSimpleBg (myContent, "", -33, -39, 60, 60);
				headImage.transform.localPosition = new Vector3 (-33, -39, 0);
				headImage.name = "P1HeadImage";
				headImage.depth = 1;
			}
			if (nameLabel == null) {
				nameLabel = UICreate.createLabel (myContent, "", 0, 0, 100, 30, 20);
				nameLabel.depth = 1;
				nameLabel.name = "P1nameLabel";
				nameLabel.pivot = UIWidget.Pivot.Left;
				nameLabel.transform.localPosition = new Vector3 (29, -65, 0);
				nameLabel.text = "";
				nameLabel.effectStyle = UILabel.Effect.None;
			}
			if (lvLabel == null) {
				lvLabel = UICreate.createLabel(myContent, "", 0, 0, 100, 30, 20);
				lvLabel.depth = 1;
				lvLabel.name = "lvLabel1";
				lvLabel.pivot = UIWidget.Pivot.Left;
				lvLabel.transform.localPosition = new Vector3(156, -65, 0);
				lvLabel.text = "";
				lvLabel.effectStyle = UILabel.Effect.None;
			}
			if (manaBar == null) {
				manaBar = UICreate.createUIAtlasUIFilledSprite (myContent, UrlManager.ModuleAtlasPath("factionfighting","leftHp"), 88, -251, 316, 17);
				manaBar.name = "P1hpBar";
				manaBar.setSize (275, 9);
				manaBar.setLocation (151, -39, 0f);
				manaBar.setFillDirection (UISprite.FillDirection.Horizontal);
				manaBar.setDepth (1);
			}
			if (hpBar == null) {
				hpBar = UICreate.createUIAtlasUIFilledSprite (myContent, UrlManager.ModuleAtlasPath("factionfighting","leftBlood"), 88, -251, 316, 17);
				hpBar.name = "P1mpBar";
				hpBar.setSize (320, 17);
				hpBar.setLocation (175, -19, 0f);
				hpBar.setFillDirection (UISprite.FillDirection.Horizontal);
				hpBar.setDepth (1);
			}
			if (countdown == null) {
				countdown = UICreate.create<NumberImage> (myContent, 471, -35);
				countdown.prefix = "c";
				countdown.setNum (0, "");
				countdown.numWidth = 40;
				countdown.gameObject.transform.localPosition = new Vector3 (460, -35);
			}
			if (headImage2 == null) {
				headImage2 = UICreate.createUIAtlasSimpleBg (myContent, "", 993, -39, 60, 60);
				headImage2.transform.localPosition = new Vector3 (993, -39, 0);
				headImage2.name = "P2HeadImage";
				headImage2.depth = 1;
			}
			if (nameLabel2 == null) {
				nameLabel2 = UICreate.createLabel(myContent, "", 0, 0, 100, 30, 20);
				nameLabel2.depth = 1;
				nameLabel2.name = "P2nameLabel";
				nameLabel2.pivot = UIWidget.Pivot.Right;
				nameLabel2.transform.localPosition = new Vector3 (808, -65, 0);
				nameLabel2.text = "";
				nameLabel2.effectStyle = UILabel.Effect.None;
			}
			if (lvLabel2 == null) {
				lvLabel2 = UICreate.createLabel (myContent, "", 0, 0, 100, 30, 20);
				lvLabel2.depth = 1;
				lvLabel2.name = "lvLabel2";
				lvLabel2.pivot = UIWidget.Pivot.Right;
				lvLabel2.transform.localPosition = new Vector3 (925, -65, 0);
				lvLabel2.text = "";
				lvLabel2.effectStyle = UILabel.Effect.None;
			}
			if (manaBar2 == null) {
				manaBar2 = UICreate.createUIAtlasUIFilledSprite (myContent, UrlManager.ModuleAtlasPath("factionfighting","rightHp"), 88, -251, 316, 17);
				manaBar2.name = "P2hpBar";
				manaBar2.setSize (275, 9);
				manaBar2.setLocation (809, -39, 0f);
				// Side B's bars fill inverted so they empty toward the centre, mirroring side A.
				manaBar2.setInvertFill (true);
				manaBar2.setFillDirection (UISprite.FillDirection.Horizontal);
				manaBar2.setDepth (1);
			}
			if (hpBar2 == null) {
				hpBar2 = UICreate.createUIAtlasUIFilledSprite (myContent, UrlManager.ModuleAtlasPath("factionfighting","rightBlood"), 88, -251, 316, 17);
				hpBar2.name = "P2mpBar";
				hpBar2.setSize (320, 17);
				hpBar2.setLocation (786, -19, 0f);
				hpBar2.setInvertFill (true);
				hpBar2.setFillDirection (UISprite.FillDirection.Horizontal);
				hpBar2.setDepth (1);
			}
			if (topBg == null) {
				topBg = UICreate.createUIAtlasSimpleBg (myContent, UrlManager.ModuleAtlasPath("factionfighting","proBgTop"), 397, -255, 960, 91);
				topBg.setLocation (480, -45, 0f);
				// Depth 2 draws this frame over the depth-1 bars and heads, while the percentage
				// labels at depth 5 stay on top.
				topBg.setDepth (2);
				topBg.type = UISprite.Type.Sliced;
				topBg.SetDimensions (1110, 91);
			}
		
			// Fills the panel at once when fight data arrived before the widgets existed.
			if (FactionFightingUtil.fightingData != null && FuBenUtil.isInArea) {
				setData ();
			}
		}

		/// <summary>
		/// Shows and schedules the timer only for a positive value. The IsInvoking check stops a
		/// second schedule, so a call while running just replaces the remaining seconds.
		/// </summary>
		public void setCountDown (int sec)
		{
			time = sec;
			if (time > 0)
				setText (time);
			if (time > 0 && !IsInvoking ("countDown")) {
				InvokeRepeating ("countDown", 1f, 1f);
			}
		}
	
		/// <summary>
		/// Called every second after a one-second delay. When time is already 0 the timer stops,
		/// and the value shown afterwards is whatever stopCountDown left.
		/// </summary>
		private void countDown ()
		{
			if (time > 0)
				time--;
			else
				stopCountDown ();
			setText (time);
		}

		/// <summary>
		/// Cancels every Invoke on this component. In state 2 it moves to state 3 and restarts the
		/// countdown with totalTime, so one phase chains into the next.
		/// </summary>
		private void stopCountDown ()
		{
			CancelInvoke ();
			if (data.currState == 2) {
				data.currState++;
				setCountDown (data.totalTime);
			}
		}

		public void setText (int num)
		{
			if (countdown != null)
				countdown.setNum (num, "");
		}

		/// <summary>
		/// In area 0 before the game begins, only the current time is redrawn and no timer starts;
		/// elsewhere the timer starts from leftTime.
		/// </summary>
		public void setData ()
		{
			data = FactionFightingUtil.fightingData;
			if (data == null)
				return;
			if (FuBenUtil.isArea (0)) {
				if (AreaUtil.isBeginGame) {
					setCountDown (data.leftTime);
				} else {
					setText (time);
				}

			} else {
				setCountDown (data.leftTime);
			}
			// If Start has not built the widgets yet, only the timer is set; Start calls setData
			// again later.
			if (nameLabel == null)
				return;
			nameLabel.text = data.aName;
			nameLabel2.text = data.bName;
			// All bars reset to full here; updateData lowers them afterwards.
			manaBar.setFillAmount (1f);
			manaBar2.setFillAmount (1f);
			hpBar.setFillAmount (1f);
			hpBar2.setFillAmount (1f);
			lvLabel.text = ChangeLevel (data.aLv);
			lvLabel2.text = ChangeLevel (data.bLv);
			headImage.Url = UrlManager.ModuleAtlasPath ("factionfighting", string.Format ("left_{0}", data.aCarrer));
			headImage2.Url = UrlManager.ModuleAtlasPath ("factionfighting", string.Format ("right_{0}", data.bCarrer));

		}

		/// <summary>
		/// Splits a packed level into thousands and remainder, for example 2035 gives 2 and 35,
		/// which fill a two-argument localized format. Example: 80 gives 0 and 80 and returns
		/// "LV:80".
		/// </summary>
		public string ChangeLevel (int lvl)
		{
			int lvl1 = lvl / 1000;
			int lvl2 = lvl % 1000;
			if (lvl1 == 0)
				return string.Format ("LV:{0}", lvl2.ToString ());
			return string.Format (LanUtil.getValue (110300), lvl1, lvl2);
		}

		public void updateData ()
		{
			data = FactionFightingUtil.fightingData;
			// A zero or negative max HP counts as 1, so the HP fill divisions below never divide
			// by zero.
			int maxHpA = data.aMaxHp <= 0 ? 1 : data.aMaxHp;
			int maxHpB = data.bMaxHp <= 0 ? 1 : data.bMaxHp;
			if (hpBar == null || hpBar2 == null)
				return;
			hpBar.setFillAmount (data.aHp / (float)maxHpA);
			hpBar2.setFillAmount (data.bHp / (float)maxHpB);
			if (manaBar == null || manaBar2 == null)
				return;
			manaBar.setFillAmount (data.aMp / (float)data.aMaxMp);
			manaBar2.setFillAmount (data.bMp / (float)data.bMaxMp);
			// The raw max HP is passed here, not the guarded value.
			persent1.text = ShowPersent (data.aHp, data.aMaxHp);
			persent2.text = ShowPersent (data.bHp, data.bMaxHp);

		}

		/// <summary>
		/// Truncates hp/maxHp to a whole percent clamped to 1..100, so any living fighter shows at
		/// least 1%. Example: 1 of 200 gives 0.5, which truncates to 0 and shows "1%"; exactly 0 HP
		/// shows "0%".
		/// </summary>
		public string ShowPersent (float hp, float maxHp)
		{
			int percent = (int)(((float)hp / (float)maxHp) * 100);
			percent = percent < 1 ? 1 : percent;
			percent = percent > 100 ? 100 : percent;
			return (hp == 0 ? "0" : percent.ToString ()) + "%";
		}

		/// <summary>
		/// Moves the root when it exists and stores the coordinates either way.
		/// </summary>
		public void setLocation (int x, int y, int z = 0)
		{
			if (content != null)
				content.gameObject.transform.localPosition = new Vector3 (x, y, z);
			fightingX = x;
			fightingY = y;
		}

		/// <summary>
		/// Changing visibility always stops the countdown and resets the display to 0; setCountDown
		/// must be called again to resume.
		/// </summary>
		public void setVisible (bool isVisible)
		{
			if (content != null) {
				content.gameObject.SetActive (isVisible);
			}
			_show = isVisible;
			CancelInvoke ("countDown");
			setText (0);
		}

		/// <summary>
		/// Clean is called on backgrounds and bars, while the head images are only dereferenced.
		/// Destroying content also removes the labels and countdown beneath it, and the module's
		/// atlas resource is released.
		/// </summary>
		public void dispose ()
		{
			if (headImage != null) {
				headImage = null;
			}
		
			if (headImage2 != null) {
				headImage2 = null;
			}
		
			if (bg != null) {
				bg.Clean ();
				bg = null;
			}
			if (titleBg != null) {
				titleBg.Clean();
				titleBg = null;
			}
			if (manaBar != null) {
				manaBar.Clean ();
				manaBar = null;
			}
			if (hpBar != null) {
				hpBar.Clean ();
				hpBar = null;
			}
			if (manaBar2 != null) {
				manaBar2.Clean ();
				manaBar2 = null;
			}
			if (hpBar2 != null) {
				hpBar2.Clean ();
				hpBar2 = null;
			}
			if (topBg != null) {
				topBg.Clean ();
				topBg = null;
			}
		
			LoadManager.getInstance ().removeResource (UrlManager.ModelPath ("factionfighting", "uiatlas"));
			GameObject.Destroy (content);
		}

	}
}
