using UnityEngine;

/// <summary>
/// The data of one scripted scene step: the thing or model it uses, where, how fast, how long,
/// and what it waits for.
/// </summary>
public class DramaExeVO
{
	public long thingId;
	public string cid;
	public string effectCategory;
	public Vector2 point;
	public Vector3 rotation;
	public int dir;
	public int action;
	public int swithAction;
	public float swithDelay;
	public int step;
	public float delay;
	public float destroyDelay;
	public bool moveCamera;
	public int taskId;
	public int state;
	public string world;
}
