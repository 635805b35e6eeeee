using System.Collections.Generic;

/// <summary>
/// Keeps, per NPC, the states of the tasks it gives or takes back, so each NPC's task mark follows
/// TaskControl: the giver holds a task until it is accepted, then the NPC that takes it back.
/// </summary>
public class NpcStateControl
{
	private static NpcStateControl instance;
	private Dictionary<int, List<int>> npcStates = new Dictionary<int, List<int>> ();

	public static NpcStateControl getInstance ()
	{
		if (instance == null)
			instance = new NpcStateControl ();
		return instance;
	}

	public void updateNPCState (int npcId, int state)
	{
		List<int> states;
		if (!npcStates.TryGetValue (npcId, out states)) {
			states = new List<int> ();
			npcStates [npcId] = states;
		}
		if (!states.Contains (state))
			states.Add (state);
	}

	public void delNPCState (int npcId, int state)
	{
		List<int> states;
		if (npcStates.TryGetValue (npcId, out states)) {
			states.Remove (state);
			if (states.Count == 0)
				npcStates.Remove (npcId);
		}
	}

	/// <summary>
	/// Rebuilds every NPC's states from the task lists.
	/// </summary>
	public void notifiAllNPC ()
	{
		npcStates.Clear ();
		TaskControl tasks = TaskControl.getInstance ();
		foreach (TaskVO task in tasks.acceptList)
			updateNPCState (task.acceptNPC, task.state);
		foreach (TaskVO task in tasks.acceptedList) {
			if (task.state == TaskConfig.UNACCEPT)
				updateNPCState (task.acceptNPC, task.state);
			else
				updateNPCState (task.completeNPC, task.state);
		}
	}
}
