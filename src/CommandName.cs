/// <summary>
/// Notification names of the skill window.
/// </summary>
public static class CommandName
{
	public const string r_skillList = "r_skillList";
	public const string updateSkillScheme = "updateSkillScheme";
	public const string updateSkillEquipState = "updateSkillEquipState";
	public const string s_selectSkill = "s_selectSkill";
	public const string r_skillUpgrade = "r_skillUpgrade";
}
