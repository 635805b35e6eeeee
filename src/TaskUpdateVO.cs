using System.Collections.Generic;

/// <summary>
/// A change of one task: updateType is TaskControl.U_ADD, U_DEL or U_UPD, with the new state and
/// the conditions that changed.
/// </summary>
public class TaskUpdateVO
{
	public int id;
	public int updateType;
	public int state;
	public List<NodeValue> childList = new List<NodeValue> ();

	public TaskUpdateVO (int id, int updateType, int state = 0)
	{
		this.id = id;
		this.updateType = updateType;
		this.state = state;
	}

	public void addNode (int index, int progress, int value)
	{
		childList.Add (new NodeValue (index, progress, value));
	}
}
