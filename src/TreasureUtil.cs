/*
 * Builds rich-text record lines for reward logs. Each line has a clickable player name link and an
 * item link whose colour tag comes from the item's colour in the pack config. It also lazily loads
 * and caches the treasure config that TreasurePreview reads.
 */
using Proto;
using System.Collections.Generic;
using System.Collections;
using AssemblyCSharp;

public class TreasureUtil
{

	public static bool easyTakeOut = false;
	public static Hashtable treasureStock;
	private static Dictionary<string, object> config;

	public static string record(ProtoDivineRecord data, int index) {
		// The colour is stored as text and parsed, so a missing or non-numeric value throws. The
		// result indexes ToolUtil.QuasInt.
		int color = int.Parse(JsonUtil.getString(PackConfig.getConfig(), data.item_id + ".color"));
		string toolName = JsonUtil.getString(PackConfig.getConfig(), data.item_id + ".name");
        // Placeholder {1}, the role name, appears twice: inside the name link's argument and as
        // the underlined visible text.
        string html = @"[url=nameClick,{0}/{1}/{2}][u]{1}[/u][/url]" + LanUtil.getValue(110425) + " [url=getItemDetailById,{3}][{4}][u]{5}[/u][-][/url]\n";
        html = string.Format(html, new object[] { data.role_id, data.role_name, index, data.item_id, ToolUtil.QuasInt[color], toolName });
		int chLength = 0;
		char[] charArray = (data.role_name + toolName).ToCharArray();
		// Characters in the open range 0x4e00 to 0x9fbb count as width 2 and all others as 1. For
		// example, name "Ann" with item "Ring" gives width 7.
		foreach (char ch in charArray) {
			if (ch > 0x4e00 && ch < 0x9fbb) chLength += 2;
			else chLength += 1;
		}
		// Combined widths under 21 get an extra newline, so a width of 7 adds a blank line.
		if (chLength < 21) html += "\n";
		return html;
	}

	public static string recordSpin(ProtoDivineRecord data, int index) {
		int color = int.Parse(JsonUtil.getString(PackConfig.getConfig(), data.item_id + ".color"));
		string toolName = JsonUtil.getString(PackConfig.getConfig(), data.item_id + ".name");
        // item_bind is passed as an extra link argument, which moves the colour and name to
        // placeholders {5} and {6}.
        string html = @"[url=nameClick,{0}/{1}/{2}][u]{1}[/u][/url]" + LanUtil.getValue(110425) + " [url=getItemDetailByIdAndBind,{3},{4}][{5}][u]{6}[/u][-][/url]\n";
        html = string.Format(html, new object[] { data.role_id, data.role_name, index, data.item_id, data.item_bind, ToolUtil.QuasInt[color], toolName });
		int chLength = 0;
		char[] charArray = (data.role_name + toolName).ToCharArray();
		foreach (char ch in charArray) {
			if (ch > 0x4e00 && ch < 0x9fbb) chLength += 2;
			else chLength += 1;
		}
		if (chLength < 21) html += "\n";
		return html;
	}

	public static string recordTreasure(ProtoDivineRecord data,int index){
		int color = int.Parse(JsonUtil.getString(PackConfig.getConfig(),data.item_id+".color"));
		string toolName = JsonUtil.getString(PackConfig.getConfig(),data.item_id+".name");
		// item_amount is concatenated into the format string rather than passed as an argument.
		// Unlike the methods above, no width check adds a newline.
		string html = @"[url=nameClick,{0}/{1}/{2}][ff0000][u]{1}[/u][-][/url]购买了:" 
			+ @"[url=getItemDetailByIdAndBind,{3},{4}][{5}][u]{6}[/u]"
			+ @"" +data.item_amount + "个[-][/url]\n";
		html = string.Format( html,new object[] { data.role_id, data.role_name,index,data.item_id,data.item_bind, ToolUtil.QuasInt[color], toolName});
		return html;
	}
	public static string recordscratchCard(ProtoDivineRecord data,int index){
		int color = int.Parse(JsonUtil.getString(PackConfig.getConfig(),data.item_id+".color"));
		string toolName = JsonUtil.getString(PackConfig.getConfig(),data.item_id+".name");
		// The format matches recordTreasure except for the fixed text after the name.
		string html = @"[url=nameClick,{0}/{1}/{2}][ff0000][u]{1}[/u][-][/url]获得了:" 
			+ @"[url=getItemDetailByIdAndBind,{3},{4}][{5}][u]{6}[/u]"
			+ @"" +data.item_amount + "个[-][/url]\n";
		html = string.Format( html,new object[] { data.role_id, data.role_name,index,data.item_id,data.item_bind, ToolUtil.QuasInt[color], toolName});
		return html;
	}

	public static Dictionary<string, object> getConfig() {
		// The config is loaded on the first call and cached. A null result is fetched again on the
		// next call.
		if (config == null) {
			config =  ConfigManager.getInstance().getMiniJson("treasure");
		}
		return config;
	}
}
