/*
 * Static helpers and shared state for the treasure hunt: the proxy sets easyTakeOut and msg, and
 * getConfig lazily loads the treasureHunt config that the preview reads. The three record methods
 * each turn a ProtoDivineRecord into one rich-text line. Each line holds a player-name link and an
 * item link colored by the item's configured color, with name and color looked up in PackConfig by
 * item_id.
 */
using UnityEngine;
using System.Collections.Generic;
using Proto;
using System.Collections;
using AssemblyCSharp;

public class TreasureHuntUtil
{
	public static bool easyTakeOut = false;
	public static Hashtable treasureHuntStock;
	public static Proto51403501 msg;
	private static Dictionary<string, object> config;

    public static string record(ProtoDivineRecord data, int index) {
        // int.Parse throws if the item's color entry is not an integer; the value indexes
        // ToolUtil.QuasInt for the color tag.
        int bindType = int.Parse(JsonUtil.getString(PackConfig.getConfig(), data.item_id + ".color"));
        string name = JsonUtil.getString(PackConfig.getConfig(), data.item_id + ".name");

        string result = "[url=nameClick,{0}/{1}/{2}][u]{1}[/u][/url]" + LanUtil.getValue(110425)
                    + " [url=getItemDetailById,{3}][{4}][u]{5}[/u][-][/url]\n";
        result = string.Format(result, 
                data.role_id, data.role_name, index,
                data.item_id, ToolUtil.QuasInt[bindType], name);

            int len = 0;
            char[] letters = (data.role_name + name).ToCharArray();
            // Counts the display width of player name plus item name: characters strictly between
            // U+4E00 and U+9FBB count 2, all others 1. For example, a 3-letter Latin name and a
            // 4-character CJK item give 3 + 8 = 11, below 21, so an extra newline is appended.
            foreach(char letter in letters) {
                if (letter > '\u4E00' && letter < '\u9fbb') { // 汉字
                    len += 2;
                } else {
                    len ++;
                }
            }
            if (len < 21) { // 换行算作2行
                result += "\n";
            }

            return result;
    }

    public static string recordSpin(ProtoDivineRecord data, int index) {
        int bindType = int.Parse(JsonUtil.getString(PackConfig.getConfig(), data.item_id + ".color"));
        string name = JsonUtil.getString(PackConfig.getConfig(), data.item_id + ".name");

        // Unlike record, the item link also carries item_bind, so the color and name shift to
        // placeholders {5} and {6}.
        string result = "[url=nameClick,{0}/{1}/{2}][u]{1}[/u][/url]" + LanUtil.getValue(110425)
                    + " [url=getItemDetailByIdAndBind,{3},{4}][{5}][u]{6}[/u][-][/url]\n";
        result = string.Format(result, 
                data.role_id, data.role_name, index,
                data.item_id, data.item_bind, ToolUtil.QuasInt[bindType], name);

            int len = 0;
            char[] letters = (data.role_name + name).ToCharArray();
            foreach(char letter in letters) {
                if (letter > '\u4E00' && letter < '\u9fbb') { // 汉字
                    len += 2;
                } else {
                    len ++;
                }
            }
            if (len < 21) { // 换行算作2行
                result += "\n";
            }

            return result;
    }

    public static string recordTreasure(ProtoDivineRecord data, int index) { // 暂时只支援 道具
        int bindType = int.Parse(JsonUtil.getString(PackConfig.getConfig(), data.item_id + ".color"));
        string name = JsonUtil.getString(PackConfig.getConfig(), data.item_id + ".name");

        // item_amount is concatenated into the format string before string.Format fills the other
        // placeholders.
        string result = "[url=nameClick,{0}/{1}/{2}][ff0000][u]{1}[/u][-][/url]购买了:"
                    + "[url=getItemDetailByIdAndBind,{3},{4}][{5}][u]{6}[/u]" + data.item_amount + "个[-][/url]\n";
        result = string.Format(result, 
                data.role_id, data.role_name, index,
                data.item_id, data.item_bind, ToolUtil.QuasInt[bindType], name);

            int len = 0;
            char[] letters = (data.role_name + name).ToCharArray();
            foreach(char letter in letters) {
                if (letter > '\u4E00' && letter < '\u9fbb') { // 汉字
                    len += 2;
                } else {
                    len ++;
                }
            }

            return result;
    }

    public static Dictionary<string, object> getConfig() {
        // Loaded on the first call and cached; if the load yields null, the next call tries again.
        if (config == null) {
            config = ConfigManager.getInstance().getMiniJson("treasureHunt");
        }
        return config;
    }
}
