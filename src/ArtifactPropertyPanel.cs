/*
 * Shows the property page of one artifact. Start builds the background, name and force images,
 * labels, progress bar, auto-use check box, use-all button and seven up arrows, leaving most of
 * them empty or hidden until setData fills them. setData looks up the artifact's config by
 * magic_id and picks one of three views: not active, levelling up, or at max level. Property
 * dictionaries are summed by getPropList, priced by getForce and formatted by getPropText. The
 * check box and button send notifications whose Hashtable keys match what ArtifactProxy reads, and
 * OnDestroy releases the atlas images gathered in cleanList.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Proto;
using PureMVC.Patterns;
using AssemblyCSharp;

public class ArtifactPropertyPanel: MonoBehaviour
{
	private UIAtlasSimpleBg bigName;
	/// <summary>
	/// Holds every atlas background built in Start so OnDestroy can call Clean on each of them.
	/// </summary>
	private List<UIAtlasSimpleBg> cleanList = new List<UIAtlasSimpleBg>();
	private CheckBox checkBox;
	private Button btnAllUse;
	private ProgressBar bar;
	private UILabel lblForce;
	private UILabel lblCurrLvl;
	private UILabel lblNextLvl;
	private UILabel lblProp;
	private UILabel lblNextProp;
	private UILabel lblMaxLvl;

	private ProtoMagicActBase data;
	private Dictionary<string, object> config;

	/// <summary>
	/// One arrow per property row, shown only while the artifact is active and below max level.
	/// </summary>
	private List<UISprite> upArrowList = new List<UISprite>();
	/// <summary>
	/// Fixed order of the seven properties; the 1-based position of each key is the number
	/// getForce, transParttoPropNo and getPropText use, e.g. health is 1 and crit is 7.
	/// </summary>
	private List<string> propStringList = new List<string>(){"health","attack","defence","hit","dodge","toughness","crit"};

	/// <summary>
	/// Creates every widget field; setData dereferences them, so it must run after Start.
	/// </summary>
	void Start ()
	{
		UISprite bg = UICreate.createUISprite (this.gameObject, "promoteBg", 12,-200,null,null);
		bg.SetDimensions (254, 466);
		bg.depth = 1;
		
		bigName = UICreate.createUIAtlasSimpleBg (this.gameObject, UrlManager.ModuleAtlasPath("artifact","dhz", "uiatlas"), 0, 0, 1, 1, 0f);
		bigName.depth = 3;
		bigName.transform.localScale = new Vector3 (1.4f, 1.4f, 1);
		cleanList.Add (bigName);

		UIAtlasSimpleBg lvl = UICreate.createUIAtlasSimpleBg (this.gameObject, UrlManager.ModuleAtlasPath("artifact", "force", "uiatlas"), -53,-44,  1, 1, 0f);
		lvl.depth = 3;
		cleanList.Add (lvl);

		UISprite line2 = UICreate.createUISprite (this.gameObject, "titleBg4", -1, -85,null,null);
		line2.SetDimensions (276, 34);
		line2.depth = 2;

		UIAtlasSimpleBg provide = UICreate.createUIAtlasSimpleBg (this.gameObject, UrlManager.ModuleAtlasPath("artifact","prop", "uiatlas"), 2, -84,  1, 1, 0f);
		provide.depth = 3;
		cleanList.Add (provide);

		checkBox = UICreate.createCheckBox (this.gameObject, LanUtil.getValue (110950), -90, -336);
		checkBox.setLabelColor (Color.white);
		checkBox.setDepth (3);
		checkBox.gameObject.SetActive (false);
		checkBox.onSelect = select;

		btnAllUse = UICreate.createButton (this.gameObject, LanUtil.getValue (110951), 12, -386, 125, 60, 24);
		btnAllUse.setSize (123, 58);
		btnAllUse.setDepth (3);
		btnAllUse.onClick = onAllUse;
		btnAllUse.gameObject.SetActive (false);

		bar = UICreate.createProgressBar (this.gameObject);
		bar.setDepth (3);
		bar.setSize (145, 28);
		bar.setLocation (-70, -302);
		bar.styleName = "ProgressBarGreen";
		bar.showLeftRight = 0;
		bar.setText ("");
		bar.gameObject.SetActive (false);

		lblCurrLvl = UICreate.createLabel (this.gameObject, "", 0, 0, 100, 30, 20);
		lblCurrLvl.effectStyle = UILabel.Effect.None;

		lblCurrLvl.depth = 2;
		lblCurrLvl.pivot = UIWidget.Pivot.Right;
		lblCurrLvl.transform.localPosition = new Vector3 (-69, -304);

		lblCurrLvl.fontSize = 18;

		lblNextLvl = UICreate.createLabel (this.gameObject, "", 92, -304, 100, 30, 20);
		lblNextLvl.effectStyle = UILabel.Effect.None;
		lblNextLvl.depth = 2;
		lblNextLvl.fontSize = 18;

		lblForce = UICreate.createLabel (this.gameObject, "", -17, -47, 100, 30, 20);
		lblForce.fontStyle = FontStyle.Bold;
		lblForce.fontSize = 28;
		lblForce.spacingX = 2;
		lblForce.applyGradient = true;
		lblForce.gradientTop = new Color32 (240, 232, 85, 255);
		lblForce.gradientBottom = new Color32 (218, 141, 30, 255);
		lblForce.name = "lblForce";
		lblForce.depth = 2;
		
		lblProp = UICreate.createLabel (this.gameObject, "", 0, 0, 100, 30, 20);
		lblProp.effectStyle = UILabel.Effect.None;
		lblProp.alignment = NGUIText.Alignment.Left;
		lblProp.pivot = UIWidget.Pivot.Right;
		lblProp.spacingY = 4;
		lblProp.depth = 3;

		lblNextProp = UICreate.createLabel (this.gameObject, "", 45, -197, 100, 30, 20);
		lblNextProp.effectStyle = UILabel.Effect.None;
		lblNextProp.spacingY = 4;
		lblNextProp.depth = 3;

		lblMaxLvl = UICreate.createLabel (this.gameObject, LanUtil.getValue (110954), -60, -357, 100, 30, 20);
		lblMaxLvl.effectStyle = UILabel.Effect.None;
		lblMaxLvl.depth = 2;
		lblMaxLvl.fontSize = 24;
		lblMaxLvl.gameObject.SetActive (false);


		// Rows are 24.33 apart starting at y -122, so the seven arrows line up with the seven
		// lines of lblProp.
		for (int i =0; i< 7; i++)
		{
			UISprite upArrow = UICreate.createUISprite(this.gameObject, "up_arrow", 29f, -122f-i*24.33f, null, null);
			upArrow.depth = 2;
			upArrow.gameObject.SetActive (false);
			upArrowList.Add (upArrow);

		}
	}

	/// <summary>
	/// Nothing is sent before setData supplies data; set is 1 when ticked and 0 otherwise, under
	/// the keys ArtifactProxy.sSetAutoUseFragment reads.
	/// </summary>
	void select(CheckBox go, bool state)
	{
		if (data == null)
						return;
		Hashtable obj = new Hashtable ();
		obj ["set"] = state ? 1 : 0;
		obj ["id"] = data.magic_id;

		AppFacade.getInstance ().SendNotification ("sSetAutoUseFragment", obj);
	}

	void onAllUse(GameObject go)
	{
		// Without any fragment of this artifact in the pack, an alert is shown and no request goes
		// out.
		if (!ArtifactUtil.isOwnFragment (data.magic_id)) {
			OperateAlert.getInstance().show(LanUtil.getValue(110962));
			return;
				}
		// Keys and boxed int values must match the casts in ArtifactProxy.sUseArtifactFragment;
		// fragmentIdList holds only fragment ids with a nonzero count.
		Hashtable obj = new Hashtable ();
		obj ["artifactId"] = data.magic_id;
		obj ["fragmentIdList"] = ArtifactUtil.getPackArtifactIdList (data.magic_id);
		obj ["useAll"] = 1;
		
		AppFacade.getInstance ().SendNotification ("sUserArtifactFragment", obj);
	}

	public void setData(ProtoMagicActBase data)
	{
		this.data = data;
		// The config entry is keyed by the artifact id as a string; the length of its lvl_prop
		// list is taken as the max level.
		config = JsonUtil.getMiniObject (ArtifactUtil.getConfig (), data.magic_id + "") as Dictionary<string, object>;
		lblCurrLvl.text = "Lv." + data.level;
		lblNextLvl.text = "[00ff00]Lv." + (data.level + 1)+"[-]";

		bigName.Url = UrlManager.ModuleAtlasPath("artifact", JsonUtil.getString (config, "name"), "uiatlas");
		bigName.MakePixelPerfect ();
		bigName.transform.localScale = new Vector3 (1.4f, 1.4f, 1);
		checkBox.Selected = data.auto_use == 1;

		int maxLevel = (JsonUtil.getMiniObject (config, "lvl_prop") as List<object>).Count;
		foreach (UISprite sp in upArrowList) {
			sp.gameObject.SetActive(data.active==1&&data.level<maxLevel);
		}
		Dictionary<string,object> partDic = getPartPropDic ();
		Dictionary<string, object> magicDic = JsonUtil.getMiniObject (config, "magic_prop") as Dictionary<string, object>;
		Dictionary<string,object> lastPropDic = new Dictionary<string,object> ();
		Dictionary<string,object> propDic = new Dictionary<string,object> ();
		// lastPropDic is the bonus of the level already reached (index level-1) and stays empty at
		// level 0; propDic is the next level's entry and stays empty at max level, where index
		// level would be past the end.
		if (data.level != 0) {
						lastPropDic = (JsonUtil.getMiniObject (config, "lvl_prop") as List<object>) [data.level - 1] as Dictionary<string, object>;
				}
		if(data.level!=maxLevel)
		propDic = (JsonUtil.getMiniObject (config, "lvl_prop") as List<object>) [data.level ] as Dictionary<string, object>;

		btnAllUse.gameObject.SetActive (data.active == 1 && data.level != maxLevel);
		lblMaxLvl.gameObject.SetActive (data.level == maxLevel);
		checkBox.gameObject.SetActive (data.active == 1 && data.level != maxLevel);
		
		// The text lists the merged part properties with rows of owned parts in green and the rest
		// grey, while the force counts only the properties of the parts in data.part.
		if (data.active == 0) {//未激活
			bar.gameObject.SetActive(false);
			lblCurrLvl.text = "";
			lblNextLvl.text = "";
			lblProp.text = "";
			lblNextProp.text = "";
			lblForce.text = 0+"";

			Dictionary<string,int> tempPropDic = getPropList(partDic);
			lblProp.text = getPropText(getPropList(partDic),transParttoPropNo(),true);
			lblForce.text = getForce(tempPropDic,transParttoPropNo())+"";
			lblProp.transform.localPosition = new Vector3(50,-197);
		}else if (data.level < maxLevel) {//升级
			// The bar shows progress within the current level, e.g. process_lvl [100, 250, 450],
			// level 1 and degree 180 give max 150, value 80 and text 80/150.
			object maxDegree = (JsonUtil.getMiniObject(ArtifactUtil.getConfig(),data.magic_id+".process_lvl") as List<object>)[data.level];
			object prevMaxDegree = 0L;
			if (data.level > 0)
			    prevMaxDegree = (JsonUtil.getMiniObject(ArtifactUtil.getConfig(),data.magic_id+".process_lvl") as List<object>)[data.level - 1];
			bar.setMax((long)maxDegree - (long)prevMaxDegree);
			bar.setValue(data.degree - (long)prevMaxDegree);
			bar.setText((data.degree - (long)prevMaxDegree) + "/" + ((long)maxDegree - (long)prevMaxDegree));
			bar.gameObject.SetActive(true);

			// Current totals add part, magic and reached-level properties; the empty part list
			// leaves every row uncoloured for an active artifact.
			Dictionary<string, int> currPropList = getPropList (partDic,magicDic,lastPropDic);
			lblForce.text = getForce (currPropList, null).ToString ();
			lblProp.text = getPropText (currPropList, new List<int>());
			lblProp.transform.localPosition = new Vector3 (15, -197);

			// Shows only the gain to the next level, with every row green and prefixed by a plus
			// sign.
			Dictionary<string, int> nextPropList = getPropUpList (propDic, lastPropDic);
			lblNextProp.text = getPropText(nextPropList, null,false);					
		} else {//满级
			// The bar is drawn full and its text shows the span of the last level, e.g. [100, 250,
			// 450] at level 3 gives 200/200; reading index level-2 relies on at least two
			// process_lvl entries.
			object maxDegree = (JsonUtil.getMiniObject(ArtifactUtil.getConfig(),data.magic_id+".process_lvl") as List<object>)[data.level - 1];
			maxDegree = (long)maxDegree - (long)(JsonUtil.getMiniObject(ArtifactUtil.getConfig(),data.magic_id+".process_lvl") as List<object>)[data.level - 2];
			bar.setMax(1);
			bar.setValue(1);
			bar.setText(maxDegree + "/" + maxDegree);
			bar.gameObject.SetActive(true);

			Dictionary<string, int> currPropList = getPropList (partDic,magicDic,lastPropDic);
			lblForce.text = getForce (currPropList, null).ToString ();
			lblProp.text = getPropText (currPropList,new List<int>());
			lblNextProp.text = "";
			lblProp.transform.localPosition = new Vector3 (50, -197);
			lblNextLvl.text = "";
		}
	}

	//部位属性表组成一个字典
	Dictionary<string, object> getPartPropDic ()
	{
		// Merges every part's properties into one dictionary whether or not the part is owned; a
		// key present in two parts keeps the later part's value.
		List<object> list = JsonUtil.getMiniObject (config, "part_prop") as List<object>;
		Dictionary<string, object> dic = new Dictionary<string, object> ();
		foreach (object obj in list) {
			Dictionary<string, object> tempDic = obj as Dictionary<string, object>;
			foreach(string str in tempDic.Keys.ToArray())
			{
				dic[str] = Convert.ToInt32(tempDic [str]);
			}
		}
		return dic;
	}

	//获得当前激活部位的属性
	List<int> transParttoPropNo ()
	{
		// data.part holds 1-based part numbers, so list index i is part i+1; e.g. if owned part 2
		// contains attack, the result includes 2, attack's position in propStringList.
		List<object> list = JsonUtil.getMiniObject (config, "part_prop") as List<object>;
		List<string> partProplist = new List<string>();
		for(int i=0;i<list.Count;i++)
		{
			if(!data.part.Contains(i+1))
				continue;
			Dictionary<string, object> tempDic = list[i] as Dictionary<string, object>;
			foreach(string str in tempDic.Keys.ToArray())
			{
				partProplist.Add(str);
			}
				
		}
		List<int> propNoList = new List<int> ();
		for (int j = 1; j<=propStringList.Count; j++) {
			if(partProplist.Contains(propStringList[j-1]))
			{
				propNoList.Add(j);
			}
		}
		return propNoList;	
	}

	//战力计算
	int getForce (Dictionary<string,int> proDic, List<int> partList)
	{
		// A null list counts all seven properties.
		if (partList == null) {
			partList = new List<int>(){1,2,3,4,5,6,7};
		}

		float total = 0f;
		// Each property counts only if its number is in the list; e.g. attack 100, defence 50,
		// health 1000, hit 10, crit 5 and the rest 0 give 100+50+20+20+5 = 195, doubled to 390.
		total += proDic ["attack"] * effect (partList, 2) + proDic ["defence"] * effect (partList, 3) + proDic ["health"] / 50f * effect (partList, 1) + proDic ["hit"] * 2 * effect(partList,4) + proDic ["dodge"] * 2 * effect(partList,5) + proDic ["crit"] * effect(partList,7) + proDic ["toughness"] * effect(partList,6);
		total *= 2;
		return (int)total;
	}

	int effect(List<int> partlist,int part)
	{
		return partlist.Contains (part) ? 1 : 0;
	}

	Dictionary<string, int> getPropUpList (Dictionary<string, object> props, Dictionary<string, object> lastProps)
	{
		string propStr;
		// At level 0 there is no previous level, so zeros are filled in and the gain equals the
		// next level's values; values are unboxed as long, matching integers read from the JSON
		// config.
		if (lastProps.Count == 0) {
			foreach(string str in propStringList)
			{
				propStr = str;
				lastProps[propStr]=0L;
			}
		}
		Dictionary<string,int> dic = new Dictionary<string,int>();
		foreach(string str in propStringList)
		{
			propStr = str;
			dic.Add(propStr,(int)(((long)props [propStr]) - ((long)lastProps [propStr])));
		}
		return dic;
	}


	/// <summary>
	/// Sums each of the seven keys across all given dictionaries, treating a missing key as 0; e.g.
	/// attack 10, 5 and 20 in three dictionaries gives 35.
	/// </summary>
	Dictionary<string, int> getPropList (params Dictionary<string,object> [] props)
	{
		Dictionary<string, int> returnDic = new Dictionary<string, int> ();
		foreach (string key in propStringList) {
			int sum = 0;
			for(int i=0;i<props.Length;i++)
			{
				if(props[i].Keys.ToArray().Contains(key))
					sum = sum + Convert.ToInt32(props[i][key]);
			}

			returnDic.Add(key,sum);
				}
		return returnDic;
	}

	string getPropText(Dictionary<string,int> propList,List<int> partList,bool need = true)
	{
		// A null list makes every row green, while an empty list colours none.
		if (partList == null) {
			partList = new List<int>();
			for(int i = 1;i<=7;i++)
			{
				partList.Add(i);
			}
		}
		// Rows follow propStringList except that crit is listed before toughness; each row closes
		// its colour with [-].
		return LanUtil.StringProfile (color (partList, 1), propText (2, need), propList ["health"] + "",
		                                   "[-]\n", color (partList, 2), propText (3, need), propList ["attack"] + "",
		                                   "[-]\n", color (partList, 3), propText (4, need), propList ["defence"] + "", 
		                                   "[-]\n", color (partList, 4), propText (7, need), propList ["hit"] + "",
		                                   "[-]\n", color (partList, 5), propText (8, need), propList ["dodge"] + "",
		                                   "[-]\n", color (partList, 7), propText (5, need), propList ["crit"] + "",
		                                   "[-]\n", color (partList, 6), propText (6, need), propList ["toughness"] + "", "[-]");
	}



	string color(List<int> partList,int index)
	{
			// Unlisted rows get no colour tag when the artifact is active and grey when it is not.
			return partList.Contains (index) ? "[00ff00]" :  data.active == 1?"":"[888888]";
	}

	string propText(int index,bool need)
	{
	    // When need is false the localized name becomes a plus sign; otherwise the key is 10490
	    // followed by the index, e.g. 104902 for the health row.
	    return  need? LanUtil.getValue (10490 + "" + index) :"+";
	}

	void OnDestroy ()
	{
		// Releases every atlas background collected in Start before dropping the list.
		foreach (UIAtlasSimpleBg atlasSimpleBg in cleanList) {
			atlasSimpleBg.Clean ();		
				}
		cleanList.Clear ();
		bigName = null;
	}
}
