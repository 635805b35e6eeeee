/// <summary>
/// Static lookup settings that the proxy's requests read and the window's destroy resets to these
/// initial values.
/// </summary>
public class OtherPlayerData
{
    public static long currentWantLookRoleID = 0;
    public static int lookType = 2; //  1查询坐骑  2查询妖灵
    public static int op_Type = 0;
}
