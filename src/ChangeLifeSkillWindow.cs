using UnityEngine;
using AssemblyCSharp;

/// <summary>
/// Tips of the skill that the next rebirth gives: icon, name, level, mana cost, cooldown and
/// description, all read from SkillVO.Instance, which ChangeLifeWindow.setData fills from the
/// player_skill table before the icon can be clicked.
/// </summary>
public class ChangeLifeSkillWindow : Window
{
	private static ChangeLifeSkillWindow instance;

	private UIAtlasSimpleBg sprite_skill;
	private UIAtlasSimpleBg sprite_skill_bg;

	protected override void OnStart()
	{
		initUI();
		z = -400;
		updateReaderQ(3410);
	}

	private void initUI()
	{
		setSize(400, 300);
		setBGStyle("defaultBaseboard0");

		UISprite all_bg = UICreate.createUISprite(content, "defaultBaseboard10", 200, -120);
		all_bg.name = "all_bg";
		all_bg.SetDimensions(370, 250);
		all_bg.depth = 0;

		SkillVO vo = SkillVO.Instance;

		// The icon comes from the toolIcon atlas by the skill id, as on the rebirth screen.
		GameObject item = UICreate.createGameObject(content, 65, -45, 0);
		sprite_skill = UICreate.createUIAtlasSimpleBg(item, UrlManager.ModuleAtlasPath("toolIcon", vo.ID.ToString(), "uiatlas"), 0, 0, 65, 65, 0);
		sprite_skill.depth = 3;
		sprite_skill_bg = UICreate.createUIAtlasSimpleBg(item, UrlManager.ModuleAtlasPath("toolIcon", "itemBg", "uiatlas"), 0, 0, 75, 75, 0);
		sprite_skill_bg.depth = 2;

		UILabel lbl_name = UICreate.createYellowLabel(content, vo.Name, 115, -25, 100, 30, 22);
		lbl_name.name = "lbl_name";
		lbl_name.effectStyle = UILabel.Effect.None;
		lbl_name.depth = 2;

		UILabel lbl_level = UICreate.createLabel(content, string.Format(LanUtil.getValue(101731), vo.Level), 115, -60, 100, 30, 20);
		lbl_level.name = "lbl_level";
		lbl_level.effectStyle = UILabel.Effect.None;
		lbl_level.depth = 2;

		UILabel lbl_magic = UICreate.createLabel(content, string.Format(LanUtil.getValue(101711), vo.Magic), 30, -100, 100, 30, 20);
		lbl_magic.name = "lbl_magic";
		lbl_magic.effectStyle = UILabel.Effect.None;
		lbl_magic.depth = 2;

		UILabel lbl_cool = UICreate.createLabel(content, "CD: " + vo.My + "s", 220, -100, 100, 30, 20);
		lbl_cool.name = "lbl_cool";
		lbl_cool.effectStyle = UILabel.Effect.None;
		lbl_cool.depth = 2;

		UILabel lbl_detail = UICreate.createNormalLabel(content, vo.Detail, 30, -125, 340, 110, 20);
		lbl_detail.name = "lbl_detail";
		lbl_detail.spacingY = 4;
		lbl_detail.depth = 2;
	}

	public override void destroy()
	{
		if (sprite_skill != null)
		{
			sprite_skill.Clean();
		}
		if (sprite_skill_bg != null)
		{
			sprite_skill_bg.Clean();
		}
		base.destroy();
	}

	/// <summary>
	/// Lazily creates a host GameObject and the component on first access.
	/// </summary>
	public static ChangeLifeSkillWindow Instance
	{
		get
		{
			if (instance == null)
			{
				GameObject empty = new GameObject();
				instance = empty.AddComponent<ChangeLifeSkillWindow>();
				empty.name = "ChangeLifeSkillWindow";
			}
			return instance;
		}
	}
}
