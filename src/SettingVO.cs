/// <summary>
/// The player's system settings: sound, what the scene shows or shields, how many other players
/// are drawn, and the announcement state.
/// </summary>
public class SettingVO
{
	/// <summary>
	/// Text of the platform's user centre entry.
	/// </summary>
	public static string UserCenterTxtStr = "";

	public bool IsMusic = true;
	public bool IsSound_Effect = true;
	public float Volume = 0.6f;
	public float Effect_Volume = 0.6f;
	public bool IsAutoAdjustExpress = false;
	public bool isFluency = false;
	public bool ShowAttack = true;

	public bool isShieldAllPlayer = false;
	public bool isShowFivePlayer = false;
	public bool isShowTenPlayer = false;
	public bool isShowTwentyPlayer = true;

	public bool isShieldMap = false;
	public bool isShieldEffect = false;
	public bool isShieldSelfEffect = false;
	public bool isShieldWing = false;
	public bool isShieldPet = false;
	public bool isShieldSpoor = false;
	public bool isShieldTalisman = false;
	public bool isShieldPiFeng = false;
	public bool isShieldMasterpiece = false;
	public bool isShieldSoulWeapon = false;
	public bool isShieldIntensifyRing = false;
	public bool isShieldRoleTitle = false;
	public bool isShieldToolName = false;
	public bool isShieldMonsterName = false;

	public bool IsOpenAnnouncement = false;
	public bool isAnnounceFlash = true;
}
