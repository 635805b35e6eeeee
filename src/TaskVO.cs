using System.Collections.Generic;
using AssemblyCSharp;

/// <summary>
/// One task of the player: id and state from the server, the rest filled from the config by
/// TaskUtil.autoFill.
/// </summary>
public class TaskVO
{
	public int id;
	public int state;
	public int type;
	public int subType;
	public string name;
	public int acceptNPC;
	public int completeNPC;
	public int taskLvl;
	public int trial_lvl;
	public int postcondition;
	public bool abandon;
	public bool fash_finish;
	public bool isFuben;
	public int fubenID;
	public TaskTrackVO track_accept;
	public TaskTrackVO track_accepted;
	public TaskTrackVO track_comp;
	public string defultDesc;
	public object acceptDesc;
	public object acceptedDesc;
	public object completeDesc;
	public TaskAwardVO award;
	public List<NodeValue> childList = new List<NodeValue> ();

	public TaskVO ()
	{
	}

	public TaskVO (int id, int state)
	{
		this.id = id;
		this.state = state;
	}

	/// <summary>
	/// The tracking line of the current state: before accepting, in progress, or ready to deliver.
	/// </summary>
	public TaskTrackVO traceVO {
		get {
			if (state <= TaskConfig.ACCEPT)
				return track_accept;
			if (state == TaskConfig.ACCEPTED)
				return track_accepted;
			return track_comp;
		}
	}

	public string trackText {
		get { return traceVO == null ? "" : traceVO.trackText; }
	}

	/// <summary>
	/// What the NPC says for the current state when the talk table has no lines for the task; the
	/// first line of a list, or the default words.
	/// </summary>
	public string npcTalkText {
		get {
			object words;
			if (state <= TaskConfig.ACCEPT)
				words = acceptDesc;
			else if (state == TaskConfig.ACCEPTED)
				words = acceptedDesc;
			else
				words = completeDesc;
			List<object> lines = words as List<object>;
			if (lines != null)
				words = lines.Count > 0 ? lines [0] : null;
			return words == null ? defultDesc : words.ToString ();
		}
	}
}
