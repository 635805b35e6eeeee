using System.Collections.Generic;
using UnityEngine;
using AssemblyCSharp;

/// <summary>
/// Fashion level properties: the seven stat bonuses of the given fashion level next to those of
/// the next level, read from the "fashion" table as fashion_prop.&lt;stat&gt;.&lt;level&gt; (the same
/// table whose fashion_prop.exp.&lt;level&gt; FashionPanel reads for its level bar).
/// </summary>
public class FashionLevelPropWindow : Window
{
	private static FashionLevelPropWindow instance;

	private int level;

	private List<UILabel> nowPropList = new List<UILabel>();

	private List<UILabel> nextPropList = new List<UILabel>();

	private List<UIAtlasSimpleBg> cleanList = new List<UIAtlasSimpleBg>();

	/// <summary>
	/// Row order; row i is captioned by language id 110714 + i.
	/// </summary>
	private List<string> propNameList = new List<string>() { "blood", "attack", "defence", "crit", "hit",
		"avoid", "toughness"};

	protected override void OnStart()
	{
		initUI();
		setData();
		z = -400;
		updateReaderQ(3410);
	}

	private void initUI()
	{
		setSize(422, 421);
		setBGStyle("cellbg1");

		UISprite contentbg = UICreate.createUISprite(content, "defaultBaseboard10", 210, -170);
		contentbg.SetDimensions(395, 366);

		UILabel lblTitle = UICreate.createLabel(content, LanUtil.getValue(100328) + LanUtil.getValue(110519), 160, 28, 100, 30, 20);
		lblTitle.name = "lblTitle";
		lblTitle.fontSize = 24;
		lblTitle.depth = 2;

		UISprite contentbg2 = UICreate.createUISprite(content, "defaultBaseboard6", 210, -187);
		contentbg2.SetDimensions(374, 314);
		contentbg2.depth = 1;

		for (int i = 0; i < propNameList.Count; i++)
		{
			UIAtlasSimpleBg arrow = UICreate.createUIAtlasSimpleBg(content, UrlManager.ModuleAtlasPath("sworn", "arrow", "uiatlas"), 226, -49 - 45 * i, 1, 1);
			arrow.depth = 2;
			cleanList.Add(arrow);

			UILabel nowProp = UICreate.createLabel(content, LanUtil.getValue(110714 + i), 67, -49 - 45 * i, 100, 30, 20);
			nowProp.name = "lblNowProp" + i;
			nowProp.effectStyle = UILabel.Effect.None;
			nowProp.depth = 2;
			nowPropList.Add(nowProp);

			UILabel nextProp = UICreate.createLabel(content, "", 284, -49 - 45 * i, 100, 30, 20);
			nextProp.name = "lblNextProp" + i;
			nextProp.effectStyle = UILabel.Effect.None;
			nextProp.depth = 2;
			nextProp.color = Color.green;
			nextPropList.Add(nextProp);
		}

		UISprite titleSprite = UICreate.createUISprite(content, "titleBg1", 210, -10);
		titleSprite.SetDimensions(380, 33);
		titleSprite.depth = 1;

		UILabel lblNow = UICreate.createLabel(content, LanUtil.getValue(110712), 96, -11, 100, 30, 20);
		lblNow.name = "lblNow";
		lblNow.effectStyle = UILabel.Effect.None;
		lblNow.depth = 2;

		UILabel lblNext = UICreate.createLabel(content, LanUtil.getValue(110713), 284, -11, 100, 30, 20);
		lblNext.name = "lblNext";
		lblNext.effectStyle = UILabel.Effect.None;
		lblNext.depth = 2;
	}

	/// <summary>
	/// Appends each current value to its caption. At the top level the table has no entry for
	/// level + 1 and the next column stays empty.
	/// </summary>
	private void setData()
	{
		object config = ConfigManager.getInstance().getMiniJson("fashion");
		for (int i = 0; i < nowPropList.Count; i++)
		{
			nowPropList[i].text = nowPropList[i].text + JsonUtil.getInt(config, "fashion_prop." + propNameList[i] + "." + level);
			string next = JsonUtil.getString(config, "fashion_prop." + propNameList[i] + "." + (level + 1));
			if (next != null)
				nextPropList[i].text = next;
		}
	}

	public override void destroy()
	{
		foreach (UIAtlasSimpleBg arrow in cleanList)
		{
			arrow.Clean();
		}
		cleanList.Clear();
		base.destroy();
	}

	/// <summary>
	/// The level must be set before show, because OnStart builds the rows from it.
	/// </summary>
	public void showWindow(int level)
	{
		this.level = level;
		show();
	}

	public static FashionLevelPropWindow getInstance()
	{
		if (instance == null)
		{
			GameObject obj = new GameObject();
			instance = obj.AddComponent<FashionLevelPropWindow>();
			obj.name = "FashionLevelPropWindow";
		}
		return instance;
	}
}
