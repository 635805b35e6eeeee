/*
 * Overlay that shows up to three attacking fighters with their status, plus a line about the
 * current defence. The constructor publishes the component as the static instance. Start creates
 * the label lists and builds the labels, then fills them from TowardsWelkinVO, or hides the whole
 * GameObject if there is no attack data yet. Later refreshes come through UpdateInfo, which reads
 * the same static data and makes the panel visible again.
 */
using UnityEngine;
using System.Collections.Generic;
using AssemblyCSharp;

public class TowardsWelkinInfoPanel : MonoBehaviour {
	public static TowardsWelkinInfoPanel instance;
	
	private UISprite infoBg;
	private UISprite titleSprite;
	private UILabel fighterLabel1;
	private UILabel statueLabel1;
	private UILabel fighterLabel2;
	private UILabel statueLabel2;
	private UILabel fighterLabel3;
	private UILabel statueLabel3;
	private UILabel currentLabel;

	private List<UILabel> fighterList;
	private List<UILabel> statueList;

	public UILabel watchLabel;

	/// <summary>
	/// Comma-separated localized status names. State 1 maps to index 0, state 2 to index 1, and so
	/// on.
	/// </summary>
	private string[] statue = LanUtil.getValue(107585).Split(',');

	public TowardsWelkinInfoPanel(){
		instance = this;
	}

	void Start () {
		fighterList = new List<UILabel> ();
		statueList = new List<UILabel> ();
		InitUI ();
	}
	private void InitUI(){
		infoBg = UICreate.createUISprite (this.gameObject,"black_bg",600f,155f,null);
		infoBg.type = UISprite.Type.Sliced;
		infoBg.alpha = 0.5f;
		infoBg.depth = 0;
		infoBg.SetDimensions (428, 100);
		infoBg.name = "infoBg";

		titleSprite =  UICreate.createUISprite (this.gameObject,"attacker",460f,180f,null);
		titleSprite.depth = 1;
		titleSprite.name = "titleSprite";

		fighterLabel1 = UICreate.createLabel(this.gameObject,"",0,0,100,30,20);
		fighterLabel1.name = "fighterLabel1";
		fighterLabel1.depth = 2;
		fighterLabel1.color = Color.green;
		fighterLabel1.pivot = UIWidget.Pivot.Center;
		// A position in fighterList and statueList matches a position in attackInfoList, so each
		// label pair shows one attacker, in order.
		fighterList.Add(fighterLabel1);
		fighterLabel1.transform.localPosition = new Vector3 (457, 145);
		statueLabel1 = UICreate.createLabel(this.gameObject,"",0,0,100,30,20);
		statueLabel1.name = "statueLabel1";
		statueLabel1.depth = 2;
		statueLabel1.pivot = UIWidget.Pivot.Center;
		statueList.Add(statueLabel1);
		statueLabel1.transform.localPosition = new Vector3 (457,120);

		fighterLabel2 = UICreate.createLabel(this.gameObject,"",0,0,100,30,20);
		fighterLabel2.name = "fighterLabel2";
		fighterLabel2.depth = 2;
		fighterLabel2.color = Color.green;
		fighterLabel2.pivot = UIWidget.Pivot.Center;
		fighterList.Add(fighterLabel2);
		fighterLabel2.transform.localPosition = new Vector3 (605, 145);
		statueLabel2 = UICreate.createLabel(this.gameObject,"",0,0,100,30,20);
		statueLabel2.name = "statueLabel2";
		statueLabel2.depth = 2;
		statueLabel2.pivot = UIWidget.Pivot.Center;
		statueList.Add(statueLabel2);
		statueLabel2.transform.localPosition = new Vector3 (605,120);

		fighterLabel3 = UICreate.createLabel(this.gameObject,"",0,0,100,30,20);
		fighterLabel3.name = "fighterLabel3";
		fighterLabel3.depth = 2;
		fighterLabel3.color = Color.green;
		fighterLabel3.pivot = UIWidget.Pivot.Center;
		fighterList.Add(fighterLabel3);
		fighterLabel3.transform.localPosition = new Vector3 (745,145);
		statueLabel3 = UICreate.createLabel(this.gameObject,"",0,0,100,30,20);
		statueLabel3.name = "statueLabel3";
		statueLabel3.depth = 2;
		statueLabel3.pivot = UIWidget.Pivot.Center;
		statueList.Add(statueLabel3);
		statueLabel3.transform.localPosition = new Vector3 (745,120);

		currentLabel = UICreate.createLabel(this.gameObject,"",0,0,100,30,20);
		currentLabel.name = "currentLabel";
		currentLabel.depth = 2;
		currentLabel.pivot = UIWidget.Pivot.Center;
		currentLabel.fontSize = 22;
		currentLabel.color = Color.red;
		currentLabel.transform.localPosition = new Vector3 (680,175);

		if (TowardsWelkinVO.attackInfoList != null) {
			UpdateInfo ();
		} else
			SetVisible (false);
	}

	public void SetVisible(bool b){
		gameObject.SetActive (b);
	}
	/// <summary>
	/// Needs Start to have run, because the lists are created there. Only three label pairs exist,
	/// so attackInfoList must hold at most three entries.
	/// </summary>
	public void UpdateInfo(){
		SetVisible (true);
		int l = TowardsWelkinVO.attackInfoList.Count;
		for (int i = 0; i < l; i++) {
			fighterList[i].text = TowardsWelkinVO.attackInfoList[i].name;
			// Only states 1 to 4 change the status text: state 2 shows statue[1], while state 0 or
			// 5 leaves the previous text in place.
			if(TowardsWelkinVO.attackInfoList[i].state > 0 && TowardsWelkinVO.attackInfoList[i].state < 5)statueList[i].text = statue[TowardsWelkinVO.attackInfoList[i].state - 1];
		}
		// The text is the config string keyed by defenceCount, followed by the count in full-width
		// brackets. For defenceCount 3, it is the value for key "3" followed by "（1V3）".
		currentLabel.text = JsonUtil.getString(TwConfig.getConfig(),TowardsWelkinVO.defenceCount.ToString()) + "（1V"+TowardsWelkinVO.defenceCount + "）";
	}

	void OnDestroy(){
		// Calls setState(0) on PauseAndExit.instance when the panel is destroyed, so that instance
		// must exist at that point.
		PauseAndExit.instance.setState (0);
	}
}
