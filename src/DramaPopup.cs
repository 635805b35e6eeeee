using System.Collections.Generic;
using UnityEngine;
using AssemblyCSharp;

/// <summary>
/// A scripted talk: play opens the NPC talk popup on the lines of a script, and the callers set
/// onPlayEnd to go on when the talk ends. The lines are the script's entry in the "taskTalk"
/// table, in the form the talk popup reads for tasks (npcId, speak, audio); a script the table
/// lacks plays no line and ends at once.
/// </summary>
public class DramaPopup : MonoBehaviour
{
	public static DramaPopup instance;

	public string dramaID;
	/// <summary>Whether the main screen comes back when the talk closes.</summary>
	public bool isShowUI = true;
	/// <summary>Whether the talk shows the speakers' models and names.</summary>
	public bool isShowModel = true;
	public UIEventListener.VoidDelegate onPlayEnd;

	public static void play(string id)
	{
		if (instance == null)
		{
			GameObject go = UICreate.createGameObject(DataUtils.getMainUIGo, 0, 0, 0);
			go.name = "DramaPopup";
			instance = go.AddComponent<DramaPopup>();
		}
		instance.dramaID = id;
		instance.onPlayEnd = null;
		AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("npcTalk", 0, ModuleParam.ACTION_OPEN));
	}

	/// <summary>The script's lines, "(u)" replaced by the player's name; null when it has none.</summary>
	public DramaVO[] getData()
	{
		List<object> content = JsonUtil.getMiniObject(ConfigManager.getInstance().getMiniJson("taskTalk"), dramaID) as List<object>;
		if (content == null || content.Count == 0)
			return null;
		DramaVO[] list = new DramaVO[content.Count];
		for (int i = 0; i < content.Count; i++)
		{
			list[i] = new DramaVO();
			list[i].npcId = JsonUtil.getString(content, i + ".npcId");
			list[i].npcName = JsonUtil.getString(ConfigManager.getInstance().getMiniJson("robot"), list[i].npcId + ".name");
			list[i].speak = JsonUtil.getString(content, i + ".speak.0").Replace("(u)", PlayerData.getInstance().data.nickname);
			List<object> audio = JsonUtil.getMiniObject(content, i + ".audio") as List<object>;
			if (audio != null && audio.Count > 0)
				list[i].audio = audio[audio.Count == 2 ? PlayerData.getInstance().data.gender - 1 : 0].ToString();
		}
		return list;
	}

	/// <summary>Ends the script: the script object goes and no callback stays.</summary>
	public static void Destory()
	{
		if (instance != null)
		{
			instance.onPlayEnd = null;
			Destroy(instance.gameObject);
			instance = null;
		}
	}
}
