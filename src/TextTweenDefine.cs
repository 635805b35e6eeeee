/// <summary>
/// Shared constants for floating fight text: a default delay, text keys for labels and the integer
/// type codes 0 to 10 that TextTweenEffect switches on. The three sprite arrays each hold 11
/// entries in code order, so code 9, YuanSu, lines up with "ys", "ys+" and "ys-". Code 8, XiShou,
/// has empty entries. spriteAdd and spriteMinus repeat spriteType with a "+" or "-" suffix.
/// </summary>
public struct TextTweenDefine
{
    public const int NORMALDELAY = 30;

    public const float HUNDRED_POINT = 1f;

    public const string S_BAOJI = "baoji";

    public const string S_HUIFU = "huifu";

    public const string S_SHANBI = "shanbi";

    public const string S_XingYun = "xingyun";

    public const string S_RENXING = "renxing";

	public const string S_ATTACK = "attack";

	public const string S_DEFENCE = "defence";

	public const string S_LIFE = "life";

    public const string S_YUANSU = "yuansu";

	public const string S_PET_YUANSU = "petYuansu";

	public const string S_XISHOU_YELLOW = "xishou_yellow";

	public const string S_XISHOU_GREY = "xishou_grey";

    public const int SimpleAttack = 0;

    public const int SkillAttack = 1;

    public const int BaoAttrack = 2;

    public const int Dodge = 3;

    public const int PetAttack = 4;

    public const int MyHeart = 5;

    public const int AddHp = 6;

	public const int XingYun = 7;

	public const int XiShou = 8;

    public const int YuanSu = 9;

    public const int PetYuanSu = 10;

    public static string[] spriteType = new string[]
    {
        "y", 
        "y", 
        "r", 
        "d", 
        "n", 
        "d", 
        "g", 
        "l",
		"",
        "ys",
        "n"
    };

    public static string[] spriteAdd = new string[]
    {
        "y+", 
        "y+", 
        "r+", 
        "d+", 
        "n+", 
        "d+", 
        "g+",
        "l+",
		"",
        "ys+",
        "n+"
    };

    public static string[] spriteMinus = new string[]
    {
        "y-", 
        "y-", 
        "r-", 
        "d-", 
        "n-", 
        "d-", 
        "g-",
        "l-",
		"",
        "ys-",
        "n-"
    };
}
