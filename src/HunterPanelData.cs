/*
 * Static hunter panel state: HunterProxy fills dic with one list per panel type (0, 1 and 2), and
 * sets score, count and time.
 */
using System.Collections.Generic;

public class HunterPanelData
{
    public static Dictionary<int, List<object>> dic = new Dictionary<int, List<object>>();

    public static int score;
    public static int count;
    public static int time;
    public HunterPanelData()
    { }
}
