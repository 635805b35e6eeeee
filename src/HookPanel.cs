/*
 * Lets the player set the auto-play options kept in HookUtil's static fields: health and magic
 * thresholds, the potion-use mode, auto-buy, revive, boss avoidance, scroll use with its own
 * thresholds, and one of four pick-up modes. OnStart builds two columns and sets every control
 * from HookUtil, and each handler writes its change straight back. dispose calls
 * HookUtil.SendHookingData and, when GlobalVar.hooking is set, lets HookControl pick up items
 * again.
 */
using UnityEngine;
using AssemblyCSharp;
public class HookPanel : BasePanel
{

	/// <summary>
	/// Entries 0 and 1 are the health and magic sliders in the left column; entries 2 and 3 are the
	/// scroll sliders on the right.
	/// </summary>
	private UISlider[] slider = new UISlider[4];
	private UILabel[] lblSliderShow = new UILabel[2];

	private CheckDots[] autoUseDruagCheckDots = new CheckDots[2];
	private CheckBox[] autoPickUpCheckBox = new CheckBox[4];
	private CheckBox[] autoUseScrollCheckBox = new CheckBox[2];

	private CheckBox autoUseDruagCheckBox0;
	/// <summary>
	/// The chosen potion dot, 1 or 2. It is kept while the checkbox is off, so turning the checkbox
	/// back on restores that choice.
	/// </summary>
	private int index = 0;

	private bool state;

	protected override void OnStart()
	{
		transform.localPosition = new Vector3(0+175,-40f,0);

		UISprite Bg = UICreate.createUISprite( gameObject, "defaultBaseboard10", 0 + 400, -40 - 200, null, null);
		Bg.SetDimensions(791, 474);
		Bg.depth = -1;

		UISprite BasePanel = UICreate.createUISprite( gameObject, "defaultBaseboard6", 0 + 204, -409/2 +163 + 11 + 8, null, null);
		BasePanel.SetDimensions(381, 328 + 122);
		UISprite titleBg = UICreate.createUISprite( BasePanel.gameObject, "titleBg7", 0, 409/2 - 31, null, null);
		titleBg.SetDimensions(354, 30);
		titleBg.depth = 1;
		UILabel title = UICreate.createLabel(titleBg.gameObject, LanUtil.getValue(101801), 0, 0, 100, 30, 20);
		title.pivot = UIWidget.Pivot.Center;
		title.transform.localPosition = Vector3.zero;
		title.depth = 2;

		int longW = -170;
		int chenggW = 168;
		
		// Each pass places a label with a slider below it: chenggW is 168 for the first label, 140
		// for its slider, 108 for the second label and 80 for its slider.
		for (int i = 0; i < 2; i++) {
			lblSliderShow[i] = UICreate.createLabel(BasePanel.gameObject, LanUtil.getValue(101802 + i), longW, 0, 100, 30, 20);
			lblSliderShow[i].pivot = UIWidget.Pivot.Center;
			lblSliderShow[i].transform.localPosition = new Vector3(0 + 0,chenggW);
			chenggW -= 28;
			// Maps a stored setting onto the 0–1 slider position with (setting - 1) / (max - min).
			// If the range spanned 99, a setting of 50 starts at 49/99, and OnAutoUseDrugChange
			// rounds it back to 50.
			float value = (HookUtil.lifeAndMagic[i] - 1) / (float) (HookUtil.SliderRange[1] - HookUtil.SliderRange[0]);
			slider[i] = UICreate.createSlider(BasePanel.gameObject,0,chenggW,351,9,value,"sliderBg","sliderThumb");
			slider[i].onChange.Add(new EventDelegate(new EventDelegate.Callback(OnAutoUseDrugChange)));
			chenggW -= 32;
		} 

		titleBg = UICreate.createUISprite( BasePanel.gameObject, "cutoffRule", 0, 111 - 61 - 10, null, null);
		titleBg.SetDimensions(365, 2);
		autoUseDruagCheckBox0 = UICreate.createCheckBox( BasePanel.gameObject, LanUtil.getValue(101804), longW, 24);
		autoUseDruagCheckBox0.name = "0";
		autoUseDruagCheckBox0.onClick = OnClickOfAutoUseDrug;
		for (int i = 0; i < 2; i++) {
			autoUseDruagCheckDots[i] = UICreate.createCheckDots(BasePanel.gameObject,LanUtil.getValue(101804+i+1),longW + 30,-16-i*48);
			autoUseDruagCheckDots[i].name = (i+1).ToString();
			autoUseDruagCheckDots[i].onClick = OnClickOfAutoUseDrugDot;
		}
		
		// An autoUseDrug of 0 means off: the checkbox is cleared, dot 1 is preselected as the
		// default, and both dots are greyed out. Otherwise its value, 1 or 2, picks the selected
		// dot.
		if (HookUtil.autoUseDrug == 0) {
			index = 1;
			autoUseDruagCheckBox0.Selected = false;
			autoUseDruagCheckDots[0].Selected = true;
			autoUseDruagCheckDots[0].SetGray(true);
			autoUseDruagCheckDots[1].SetGray(true);
		} else {
			index = HookUtil.autoUseDrug;
			autoUseDruagCheckBox0.Selected = true;

			autoUseDruagCheckDots[HookUtil.autoUseDrug - 1].Selected = true;
			autoUseDruagCheckDots[0].SetGray(false);
			autoUseDruagCheckDots[1].SetGray(false);
		}

		CheckBox autoBuyDrug = UICreate.createCheckBox(BasePanel.gameObject, LanUtil.getValue(101807), longW, -100);
		autoBuyDrug.setLabelColor(Color.white);
		autoBuyDrug.name = "autoBuy";
		autoBuyDrug.onSelect = OnSelect;
		autoBuyDrug.Selected = HookUtil.autoBuyDrug;


		titleBg = UICreate.createUISprite( BasePanel.gameObject, "titleBg7", 0, -117 -15, null, null);
		titleBg.SetDimensions(354, 30);
		titleBg.depth = 1;
		title = UICreate.createLabel(titleBg.gameObject, LanUtil.getValue(101808), 0, 0, 100, 30, 20);
		title.pivot = UIWidget.Pivot.Center;
		title.transform.localPosition = Vector3.zero;
		title.depth = 2;
		for (int i = 0; i < 2; i++) {
			autoBuyDrug = UICreate.createCheckBox(BasePanel.gameObject, LanUtil.getValue(101809 + i), longW, -170 + -1*32 - i*32);
			autoBuyDrug.setLabelColor(Color.white);
			autoBuyDrug.onSelect = OnSelect;
			if(i == 0){
				autoBuyDrug.name = "autoRevive";
				autoBuyDrug.Selected = HookUtil.autoRevive;
			}else{
				autoBuyDrug.name = "autoAvoidBoss";
				autoBuyDrug.Selected = HookUtil.autoAvoidBoss;
			}
		}

		UISprite BaseWindow = UICreate.createUISprite( gameObject, "defaultBaseboard6", 0 + 596, -409/2 +163 + 11 + 8, null, null);
		BaseWindow.SetDimensions(381, 328 + 122);
		titleBg = UICreate.createUISprite( BaseWindow.gameObject, "titleBg7", 0, 409/2 - 31, null, null);
		titleBg.SetDimensions(354, 30);
		titleBg.depth = 1;
		title = UICreate.createLabel(titleBg.gameObject, LanUtil.getValue(101822), 0, 0, 100, 30, 20);
		title.pivot = UIWidget.Pivot.Center;
		title.transform.localPosition = Vector3.zero;
		title.depth = 2;


		int chenggWUp = 168-3;
		for (int i = 0; i < 2; i++) {
			// Scroll captions start empty and OnAutoUseScrollChange fills them with formatted
			// thresholds. Only the first checkbox gets AddHreflLabel as its callback and a
			// 345-by-100 text area.
			autoUseScrollCheckBox[i] = UICreate.createCheckBox(BaseWindow.gameObject,"" , longW, chenggWUp);
			autoUseScrollCheckBox[i].setLabelColor(Color.white);
			if(i == 0){
				autoUseScrollCheckBox[i].callBack = AddHreflLabel;
				autoUseScrollCheckBox[i].SetTextSize(345,100);
			}
			autoUseScrollCheckBox[i].Selected = HookUtil.autoUseScroll[i];
			autoUseScrollCheckBox[i].name = "autoUseScroll" + (i);
			autoUseScrollCheckBox[i].onSelect = OnSelect;
			chenggWUp -= (i == 1 ? 50 + 0 - 10: 50);
			float value = (HookUtil.transferHp[i] - 1) / (float) (HookUtil.SliderRange[1] - HookUtil.SliderRange[0]);
			slider[2 + i] = UICreate.createSlider(BaseWindow.gameObject,0,chenggWUp,351,9,value,"sliderBg","sliderThumb");
			slider[2 + i].onChange.Add(new EventDelegate(new EventDelegate.Callback(OnAutoUseScrollChange)));
			chenggWUp -= 35;
		}
		titleBg = UICreate.createUISprite( BaseWindow.gameObject, "titleBg7", 0, -25, null, null);
		titleBg.SetDimensions(354, 30);
		titleBg.depth = 1;
		title = UICreate.createLabel(titleBg.gameObject, LanUtil.getValue(101811), 0, 0, 100, 30, 20);
		title.pivot = UIWidget.Pivot.Center;
		title.transform.localPosition = Vector3.zero;
		title.depth = 2;
		for(int i=0; i<2; i++){
			for(int n=0; n<2; n++){
				// Builds a two-by-two grid: index i*2+n sits at x longW + n*175 and y -50*(i+1),
				// so index 3 is at (5, -100). The names "0" to "3" are the pick-up modes that
				// OnPickUpSelect reads back.
				autoPickUpCheckBox[i*2 + n] = UICreate.createCheckBox(BaseWindow.gameObject, LanUtil.getValue(101812 + (i*2 + n)), longW + n%2*175, -50*(i+1));
				autoPickUpCheckBox[i*2 + n].setLabelColor(Color.white);
				autoPickUpCheckBox[i*2 + n].name = (i*2 + n).ToString();
				autoPickUpCheckBox[i*2 + n].onSelect = OnPickUpSelect;
			}
		}
		autoPickUpCheckBox[HookUtil.autoPickUp].Selected = true;
	}

	/// <summary>
	/// Reuses or adds a collider on the first scroll label, as wide as the label and 40 tall,
	/// centred half a width right and 20 down, then attaches HreflLabel. A 345-wide label gets a
	/// centre of (172.5, -20).
	/// </summary>
	private void AddHreflLabel() {
		GameObject go = autoUseScrollCheckBox[0].label.gameObject;
		BoxCollider collider = go.GetComponent<BoxCollider>();
		if( collider == null )
		{
			collider = go.AddComponent<BoxCollider>();
		}
		UILabel uiLabel = autoUseScrollCheckBox[0].label;
		collider.size = new Vector3( uiLabel.width , 40 );
		collider.center = new Vector3( uiLabel.width / 2f , -20 );
		go.AddComponent<HreflLabel>();
	}

	private void OnAutoUseDrugChange() {
		int range = HookUtil.SliderRange[1] - HookUtil.SliderRange[0];
		for (int i = 0; i < 2; i++) {
			// Inverse of the mapping in OnStart: 1 plus the slider position times the range,
			// rounded, so a position of 0 gives 1. Both values are refreshed whichever slider
			// moved.
			HookUtil.lifeAndMagic[i] = 1 + Mathf.RoundToInt(slider[i].value * range);
			lblSliderShow[i].text = string.Format(LanUtil.getValue(101802 + i), HookUtil.lifeAndMagic[i]);
		}
	}

	private void OnAutoUseScrollChange() {
		int range = HookUtil.SliderRange[1] - HookUtil.SliderRange[0];
		for (int i = 0; i < 2; i++) {
			HookUtil.transferHp[i] = 1 + Mathf.RoundToInt(slider[2 + i].value * range);
			autoUseScrollCheckBox[i].setText(string.Format(LanUtil.getValue(101820 + i), HookUtil.transferHp[i]));
		}
	}

	/// <summary>
	/// The checkbox switches the whole potion mode: unchecking greys both dots and stores 0, and
	/// checking stores the last chosen dot from index.
	/// </summary>
	private void OnClickOfAutoUseDrug(GameObject go) {
		autoUseDruagCheckDots[1].SetGray(!go.GetComponent<CheckBox>().Selected);
		autoUseDruagCheckDots[0].SetGray(!go.GetComponent<CheckBox>().Selected);
		HookUtil.autoUseDrug = go.GetComponent<CheckBox>().Selected ? index : 0;
	}

	private void OnClickOfAutoUseDrugDot(GameObject go) {
		index = int.Parse(go.gameObject.name);
		autoUseDruagCheckDots[index - 1].Selected = true;
		// 2 - index is the other dot: index 1 clears dot [1] and index 2 clears dot [0], so the
		// pair acts like radio buttons.
		autoUseDruagCheckDots[2 - index].Selected = false;
		HookUtil.autoUseDrug = index;
	}

	/// <summary>
	/// Makes the four pick-up checkboxes a radio group. Clicking the current mode selects it again,
	/// so one box stays checked; clicking another clears the old box before storing the new mode.
	/// </summary>
	private void OnPickUpSelect(CheckBox go, bool state) {
		int currentSelect = int.Parse(go.name);
		if ( HookUtil.autoPickUp == currentSelect ) {
			go.Selected = true;
		} else {
			autoPickUpCheckBox[HookUtil.autoPickUp].Selected = false;
			HookUtil.autoPickUp =currentSelect;
		}
	}

	private void OnSelect(CheckBox go, bool state) {
		switch (go.gameObject.name) {
		case "autoBuy":
			// Auto-buy needs a vipType above 0; otherwise an alert is shown and the checkbox is
			// cleared again.
			if (PlayerData.getInstance().data.vipType > 0) {
				HookUtil.autoBuyDrug = state;
			} else {
				OperateAlert.getInstance().show(LanUtil.getValue(101816));
				go.Selected = false;
			}
			break;
		case "autoRevive":
			HookUtil.autoRevive = state;
			break;		
		case "autoAvoidBoss":
			HookUtil.autoAvoidBoss = state;
			break;
		case "autoUseScroll0":
			HookUtil.autoUseScroll[0] = state;
			break;
		case "autoUseScroll1":			
			HookUtil.autoUseScroll[1] = state;
			break;
		}
	}

	/// <summary>
	/// Closes the settings window through the menuOpen notification with ACTION_CLOSE, then resets
	/// and restarts HookControl.
	/// </summary>
	private void OnHookBtnClick(UnityEngine.GameObject go) {
		AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("SettingWindow", -1, ModuleParam.ACTION_CLOSE, null));
		HookControl.Instance.Reset(false);
		HookControl.Instance.Start();
	}

	public override void dispose() {
		HookUtil.SendHookingData();
		if (GlobalVar.hooking) HookControl.Instance.IsCanPickUp = true;
	}
}
