/*
 * Holds task state codes and task category codes, looks up a task's config record by id across six
 * mini-JSON tables, and turns a category code into display text. Both methods are static and read
 * shared services; getTypeName also reads the quartet progress kept in TaskUtil.
 */
using LitJson;
using AssemblyCSharp;

public class TaskConfig
{
	public const int GENERAL = 0;//普通任务
	public const int UNACCEPT = 1;//能接任务
	public const int ACCEPT = 2;//不能接任务
    public const int ACCEPTED = 3;//已接任务
	public const int DELIVER = 4;//能交任务
	public const int DELIVERED = 5; // 已交
	public const int FAILURE = 6; // 已经失败的任务；
	
	
	
	public const int TRUCK = 1;//主线任务
	public const int BRANCH = 2;//支线任务
	public const int ROUTINE = 3;//日常任务
	public const int TRIAL = 5;//试炼任务
	public const int QUARTET = 6;//四重任务
	public const int FAERIES = 7;//奇遇任务
	public const int XIANNV = 306; // 仙女送礼;
	public const int XUNBAO = 307; // 寻宝任务;
	public const int ZHUIXIONG = 308; // 追凶任务;
	public const int JUQING = 309; // 剧情任务;
	public const int YINGJIU = 310; // 营救;
	public const int TAOWANG = 311; // 讨王任务;
	public const int TUOYUN = 312; // 托运任务;
	
	/// <summary>
	/// Tables are tried in a fixed order (truck, routine, trial, extra_task, suppress, scene_task)
	/// and the first non-null record wins, so an id found in two tables resolves to the earlier
	/// one; the result is null when no table has it.
	/// </summary>
	public static object getObject(string id) {
		if (JsonUtil.getMiniObject(ConfigManager.getInstance().getMiniJson("truck"),id) != null) return JsonUtil.getMiniObject(ConfigManager.getInstance().getMiniJson("truck"),id);
		else if(JsonUtil.getMiniObject(ConfigManager.getInstance().getMiniJson("routine"),id) != null) return JsonUtil.getMiniObject(ConfigManager.getInstance().getMiniJson("routine"),(id)); 
		else if(JsonUtil.getMiniObject(ConfigManager.getInstance().getMiniJson("trial"),id) != null) return JsonUtil.getMiniObject(ConfigManager.getInstance().getMiniJson("trial"),(id));
		else if(JsonUtil.getMiniObject(ConfigManager.getInstance().getMiniJson("extra_task"),id) != null) return JsonUtil.getMiniObject(ConfigManager.getInstance().getMiniJson("extra_task"),(id));
		else if(JsonUtil.getMiniObject(ConfigManager.getInstance().getMiniJson("suppress"),id) != null) return JsonUtil.getMiniObject(ConfigManager.getInstance().getMiniJson("suppress"),(id));
		else if(JsonUtil.getMiniObject(ConfigManager.getInstance().getMiniJson("scene_task"),id) != null) return JsonUtil.getMiniObject(ConfigManager.getInstance().getMiniJson("scene_task"),(id));
		return null;
	}
	
	public static string getTypeName(int type) {
		if(type == TaskConfig.TRUCK) return LanUtil.getValue(110406);
		else if (type == TaskConfig.ROUTINE) return LanUtil.getValue(110407);
		else if (type == TaskConfig.TRIAL) return LanUtil.getValue(110408);
		else if (type == TaskConfig.QUARTET) {
			// Zero progress shows its own text; otherwise the format string gets current and total
			// progress, e.g. 2 and 5.
			if (TaskUtil.quartetCurrProgress == 0) return LanUtil.getValue(112516);
			else return string.Format(LanUtil.getValue(112500),TaskUtil.quartetCurrProgress,TaskUtil.quartetTotalProgress);
		} else if(type == TaskConfig.FAERIES) return LanUtil.getValue(110407);
		
		// BRANCH, the 3xx codes and any unknown type give an empty string; ROUTINE and FAERIES
		// share the same text key.
		return "";
	}
}
