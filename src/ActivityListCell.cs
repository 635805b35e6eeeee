/*
 * Fills one row of the activity list from an ActivityListVO and the matching entry of the activity
 * config. createChildren builds the background, the selection highlight and the labels once.
 * setData runs on each fill: it first restores anything the special cases hid or moved, then
 * writes the state, opening times, entry condition and completion count. Last, it applies
 * per-activity overrides that replace earlier text. A click stores the row's index in
 * ActivityWindow.activityId and broadcasts "clickActivityList" with it, and showLightBg toggles
 * the highlight from outside.
 */
using System.Collections.Generic;
using AssemblyCSharp;
using Proto;
using UnityEngine;

public class ActivityListCell : DragListCell {
	private UILabel stateText;
	private UILabel openText;
	private UILabel openDayText;
	private UILabel conditionText;
	private UILabel conditionsText;
	private UILabel timesText;
	private UISprite bgImage;
	private UISprite bgSelect;
	private UISprite actImage;
	private ActivityListVO vo;
	/// <summary>
	/// Whole activity config, loaded in createChildren; currConfig is its entry keyed by the VO's
	/// index as a string, replaced on every fill.
	/// </summary>
	private Dictionary<string, object> config;
	private Dictionary<string, object> currConfig;
	private List<object> startTime;
	private List<object> endTime;
	private List<object> condition;
	private UIAtlas _uiAtlas;
	/// <summary>
	/// Position of stateText as built, kept so each fill can undo the offsets some activities
	/// apply.
	/// </summary>
	private Vector3 stateTextPos;

	public ActivityListCell() {

	}

	/// <summary>
	/// Dropping the icon reference makes the next setData create a fresh sprite instead of reusing
	/// the old one.
	/// </summary>
	public override void clean() {
		base.clean();
		if (actImage != null) {
			actImage = null;
		}
	}

	protected override void createChildren() {
		onClick = onAllClick;
		base.createChildren();
		config = ActivityConfig.getConfig();
		bgImage = UICreate.createUISprite(gameObject, "chooseBlank", 184, -45);
		bgImage.SetDimensions(438, 103);
		bgImage.type = UISprite.Type.Sliced;
		bgImage.depth = 0;

		bgSelect = UICreate.createUISprite(gameObject, "cellSelect", 184, -45);
		bgSelect.SetDimensions(438, 103);
		bgSelect.depth = 2;
		// Hidden until showLightBg(true) marks this row as selected.
		bgSelect.gameObject.SetActive(false);

        stateText = UICreate.createLabel(gameObject, "", 321, -65, 100, 30, 20);
		stateText.name = "stateText";
        stateText.pivot = UIWidget.Pivot.TopLeft;
		stateText.depth = 2;
		stateTextPos = stateText.transform.localPosition;

		openText = UICreate.createYellowLabel(gameObject, "", 140, -5, 100, 30, 20);
		openText.name = "openText";
        openText.pivot = UIWidget.Pivot.TopLeft;
		openText.transform.localPosition = new Vector3(100, -5, 0);

		openText.effectStyle = UILabel.Effect.None;
		openDayText = UICreate.createYellowLabel(gameObject, "", 210, -5, 100, 30, 20);
		openDayText.name = "openDayText";
		openDayText.pivot = UIWidget.Pivot.TopLeft;
		openDayText.multiLine = true;
		openDayText.effectStyle = UILabel.Effect.None;

		conditionText = UICreate.createYellowLabel(gameObject, "", 100, -53, 100, 30, 20);
		conditionText.name = "conditionText";
		conditionText.pivot = UIWidget.Pivot.Left;
		conditionText.effectStyle = UILabel.Effect.None;

		conditionsText = UICreate.createYellowLabel(gameObject, "", 180, -45, 100, 30, 20);
		conditionsText.name = "conditionsText";
		conditionsText.pivot = UIWidget.Pivot.TopLeft;
		conditionsText.transform.localPosition = new Vector3(188, -43, 0);
        conditionsText.multiLine = false;
		conditionsText.effectStyle = UILabel.Effect.None;

		timesText = UICreate.createYellowLabel(gameObject, "", 100, -75, 100, 30, 20);
		timesText.name = "timesText";
		timesText.pivot = UIWidget.Pivot.Left;
		timesText.effectStyle = UILabel.Effect.None;
    }

	/// <summary>
	/// Rows with no data only play the click sound; otherwise the value of the index property goes
	/// both to the window and into the notification body.
	/// </summary>
	private void onAllClick(GameObject gameObject) {
		AudioUtil.playClickBtnSound();
		if (vo == null) return;
        ActivityWindow.activityId = index;
		AppFacade.getInstance().SendNotification("clickActivityList", index);
	}

	protected override void setData(object v) {
		vo = v as ActivityListVO;
        currConfig = JsonUtil.getMiniObject(config, vo.index.ToString()) as Dictionary<string, object>;
		string imgname = "icon_" + JsonUtil.getInt(currConfig, "activity_id");
		if (JsonUtil.getInt(currConfig, "activity_id") == 100000038)
			imgname = "icon_bosssystem";

		// The icon is created only once per cell; its sprite is updated on every fill.
		if (actImage == null) {
			actImage = UICreate.createUISprite(gameObject, imgname, 29, -45);
			actImage.SetDimensions(76, 74);
			actImage.depth = 1;
		}
		actImage.spriteName = imgname;

		// A cell can be refilled with a different activity, so labels hidden and the stateText
		// offset applied by the activity-specific branches below are reset before anything else is
		// written.
		openDayText.gameObject.SetActive(true);
		conditionText.gameObject.SetActive(true);
		conditionsText.gameObject.SetActive(true);
		timesText.gameObject.SetActive(true);
		stateText.transform.localPosition = stateTextPos;

		// States 0 and 1 share the red text, 2 is green and 3 gray; for activity 100000031, states
		// 0, 1 and 3 instead show text 110232 at a shifted position. Other state values leave
		// stateText as it was.
		if (vo.state == 1 || vo.state == 0) {
			stateText.text = LanUtil.getValue(110231);
			stateText.color = Color.red;
			if (JsonUtil.getInt(currConfig, "activity_id") == 100000031) {
				stateText.text = LanUtil.getValue(110232);
				stateText.transform.localPosition = new Vector3(289, -55, 0);
			}
		} else if (vo.state == 2) {
			stateText.text = LanUtil.getValue(110233);
			stateText.color = Color.green;
		} else if (vo.state == 3) {
			stateText.text = LanUtil.getValue(110234);
			stateText.color = Color.gray;
			if (JsonUtil.getInt(currConfig, "activity_id") == 100000031) {
				stateText.text = LanUtil.getValue(110232);
				stateText.transform.localPosition = new Vector3(289, -55, 0);
			}
		}
		openText.text = LanUtil.getValue("101113");
		openDayText.text = "";

		startTime = (JsonUtil.getMiniObject(currConfig, "start_time")) as List<object>;
		endTime = (JsonUtil.getMiniObject(currConfig, "end_time")) as List<object>;
		//每日开启
		if (JsonUtil.getInt(currConfig, "activityType") == 1) {
			openDayText.transform.localPosition = new Vector3(228, -5, 0);
			openText.text += LanUtil.getValue("101104");

			// One line per time window, built from the first two numbers of start entry i and of
			// end entry i: start [10,0] and end [12,30] give "10:" + secondFill(0) + "-12:" +
			// secondFill(30) followed by a newline.
			for (var i = 0; i < startTime.Count; i++) {
				openDayText.text += JsonUtil.getInt(startTime, i + ".0") + ":" + TimeTransform.getInstance().secondFill(JsonUtil.getInt(startTime, i + ".1"))
								  + "-" + JsonUtil.getInt(endTime, i + ".0") + ":" + TimeTransform.getInstance().secondFill(JsonUtil.getInt(endTime, i + ".1"))
								  + "\n";
			}
		//按周开启
		} else if (JsonUtil.getInt(currConfig, "activityType") == 2) {
			openDayText.transform.localPosition = new Vector3(187, -5, 0);
			openDayText.text += LanUtil.getValue("101112");
			// Days come from the first number of each start entry, mapped through switchNumToDay
			// and joined by "、". The time line below reads only entry 0's second and third
			// numbers, so every listed day shows the same window.
			for (var j = 0; j < startTime.Count; j++) {
				openDayText.text += ActivityUtil.switchNumToDay(JsonUtil.getInt(startTime, j + ".0"));
				if (j != startTime.Count - 1)
					openDayText.text += "、";
			}
			openDayText.text += "\n" + JsonUtil.getInt(startTime, 0 + ".1")  + ":" + TimeTransform.getInstance().secondFill(JsonUtil.getInt(startTime, 0 + ".2")) + "-"
								  + JsonUtil.getInt(endTime, 0 + ".1") + ":" + TimeTransform.getInstance().secondFill(JsonUtil.getInt(endTime, 0 + ".2"));
		//按指定日期开启
		} else {
			openDayText.transform.localPosition = new Vector3(187, -5, 0);
			// Any other activityType takes its text as written in the config's openDayText field.
			openDayText.text = JsonUtil.getString(currConfig, "openDayText");
		}
		conditionText.text = LanUtil.getValue("101114");
		conditionsText.text = "";
		condition = (JsonUtil.getMiniObject(currConfig, "condition")) as List<object>;
		// Only the first condition is shown; maximum is used just for the colour check, while
		// minimum is also displayed through ConvertText.
		var currCondition = JsonUtil.getMiniObject(condition, "0") as Dictionary<string, object>;
		var conditionType = JsonUtil.getString(currCondition, "type");
		var minimum = JsonUtil.getInt(currCondition, "minimum");
		var maximum = JsonUtil.getInt(currCondition, "maximum");
        var conditionColor = "ffffff";
		// The colour goes into an NGUI [rrggbb] tag that the trailing [-] closes, so only the
		// condition text turns red when the player does not meet it.
		if (!ActivityUtil.switchConditionEnough(conditionType, minimum, maximum)) conditionColor = "ff0000"; //设置颜色
		conditionsText.text += "[" + conditionColor + "]" + string.Format(ActivityUtil.switchConditionToString(conditionType),
			ConvertText(minimum) + "[-]"
        );
        // A finish_times of zero or less is shown as the single text 101119 with no count.
        // Otherwise the count reads used/limit with vip_time added to the limit: finish_times 3,
        // vip_time 2 and currTimes 1 give "1/5". A currTimes of -1 puts finish_times itself in the
        // used position.
        var times = System.Convert.ToInt32(currConfig["finish_times"]) <= 0 ? LanUtil.getValue(101119) : currConfig["finish_times"].ToString();
		if (vo.currTimes == -1) {
			if (times != LanUtil.getValue(101119))
				timesText.text = LanUtil.getValue("101115") + times + "/" + (System.Convert.ToInt32(times) + vo.vip_time);
		} else {
			if (times != LanUtil.getValue(101119))
				timesText.text = LanUtil.getValue("101115") + vo.currTimes + "/" + (System.Convert.ToInt32(times) + vo.vip_time);
		}
		if (times == LanUtil.getValue(101119)) timesText.text = LanUtil.getValue("101115") + times;

		// On the first fill after isFirstOpen is set, a window whose activityId still holds
		// 99999999 adopts this row's index; the flag is cleared either way.
		if (ActivityUtil.isFirstOpen) {
			ActivityUtil.isFirstOpen = false;
			if (ActivityWindow.activityId == 99999999) {
				ActivityWindow.activityId = index;
			}
		}
		//处妖活动改动
        if (JsonUtil.getInt(currConfig, "activity_id") == 100000031) {
			openText.text = LanUtil.getValue(110235);
			openDayText.transform.localPosition = new Vector3(265, -5, 0);
		}
		//仙魔一战
		if (JsonUtil.getInt(currConfig, "activity_id") == 100000044) {
			openText.text = JsonUtil.getString(currConfig, "customText");
			openDayText.gameObject.SetActive(false);
			conditionText.gameObject.SetActive(false);
			conditionsText.gameObject.SetActive(false);
			timesText.gameObject.SetActive(false);
			stateText.gameObject.transform.localPosition = new Vector3(321, -68);
		}
		//幻灵宝地 //魔界入侵
		if (JsonUtil.getInt(currConfig, "activity_id") == 100000048 || JsonUtil.getInt(currConfig, "activity_id") == 100000051) {
			openText.text = JsonUtil.getString(currConfig, "customText");
			openDayText.gameObject.SetActive(false);
			conditionText.gameObject.SetActive(false);
			conditionsText.gameObject.SetActive(false);
			timesText.gameObject.SetActive(false);
			stateText.gameObject.transform.localPosition = new Vector3(321, -68);
		}
	}

	/// <summary>
	/// Values of 1000 and above are split into a rebirth count and a level: 2045 gives the format
	/// with 2 and 45, while 80 is returned as "80".
	/// </summary>
	public string ConvertText(int lvl) {
		var rebirth = lvl/1000;
		var level = lvl% 1000;
		if (rebirth > 0) {
			return string.Format ("{0}转{1}", rebirth,level);
		}
		return  level.ToString ();
	}

    /// <summary>
    /// Falls back to 0 before any data is set.
    /// </summary>
    public int index {
		get {
			if (vo != null) {
				return vo.index;
			}
			return 0;
		}
	}

	public void showLightBg(bool show) {
		bgSelect.gameObject.SetActive(show);
	}
}
