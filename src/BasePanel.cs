/*
 * Base for UI panels. Unity's Start and Update forward to the virtual OnStart and onFrame, and the
 * other virtual members are empty hooks for subclasses to override.
 */
using UnityEngine;

/// <summary>
/// ui面板类的基础类，一般情况下我们做一个面板都是继承这个类
/// </summary>
public class BasePanel:MonoBehaviour
{
	//面板类型标志
	public int winType = -1;

	protected float px = 0;
	protected float py = 0;
	protected float pz = 0;
	public int depth = 0;

	void Start() {
		this.OnStart();
	}

	void Awake() {

	}

	protected virtual void OnStart() {

	}

	void Update() {
		this.onFrame();
	}

	public virtual void onFrame() {
	}

	/// <summary>
	/// Keeps the coordinates in px, py and pz as well as moving the transform.
	/// </summary>
	public void setLocation(float x, float y, float z = 0) {
		this.px = x;
		this.py = y;
		this.pz = z;
		this.gameObject.transform.localPosition = new Vector3(x, y, z);
	}

	public virtual void setData(object data){

	}

	public virtual void setNoDataTip(bool isShow){

	}

	public virtual int getHeight()
	{
		return 0;
	}

	public virtual void dispose()
	{

	}
}
