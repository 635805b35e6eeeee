using UnityEngine;
using AssemblyCSharp;

/// <summary>
/// Bar of a boss's channelled skill: it fills over the skill's seconds (from the seconds already
/// passed), then goes away; stop ends it early.
/// </summary>
public class BossSkillBar : MonoBehaviour
{
	public static BossSkillBar instance;

	private float total = 1f;
	private float passed = 0f;
	private UISprite bg;
	private UISprite bar;

	public static BossSkillBar getInstance ()
	{
		if (instance == null) {
			instance = UICreate.create<BossSkillBar> (DataUtils.getMainUIGo, 0f, -120f, 0f);
			instance.name = "BossSkillBar";
		}
		return instance;
	}

	void Awake ()
	{
		bg = UICreate.createUISprite (gameObject, Style.getValue ("ProgressBarHp", "trackSkin"));
		bg.name = "bg";
		bg.SetDimensions (300, 16);
		bar = UICreate.createUIFilledSprite (gameObject, Style.getValue ("ProgressBarHp", "barSkin"));
		bar.name = "bar";
		bar.fillDirection = UIBasicSprite.FillDirection.Horizontal;
		bar.SetDimensions (296, 12);
		bar.depth = 1;
	}

	/// <summary>Starts the bar for a skill of seconds, of which passedSeconds are already gone.</summary>
	public void start (int seconds, int passedSeconds)
	{
		total = Mathf.Max (seconds, 0.01f);
		passed = Mathf.Clamp (passedSeconds, 0, seconds);
		bar.fillAmount = passed / total;
		gameObject.SetActive (true);
	}

	void Update ()
	{
		passed += Time.deltaTime;
		bar.fillAmount = passed / total;
		if (passed >= total)
			stop ();
	}

	public void stop ()
	{
		instance = null;
		Destroy (gameObject);
	}
}
