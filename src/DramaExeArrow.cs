/*
 * Loads a guide arrow effect and places it inside the object named "mask". The arrow is rotated by
 * data.rotation and positioned at data.point. If no mask exists when the bundle arrives, the arrow
 * is destroyed at once.
 */
using UnityEngine;
using AssemblyCSharp;

public class DramaExeArrow {
	public UIEventListener.VoidDelegate onOver;
	public DramaExeVO data;
	private GameObject maskGo;
	public void start() {
		LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath("GUI_xinshou_jiantou", "effects"), loadBodyComplete,null,null,null,LoadPriority.LOW);
	}

	public void loadBodyComplete(LoadParam param){
		GameObject body = GameObject.Instantiate (param.assetbundle.Load("GUI_xinshou_jiantou", typeof(GameObject))) as GameObject;
		if (getMaskGo == null) {
			GameObject.Destroy(body);
			return;	
		}
		body.transform.parent = getMaskGo.transform;
		body.transform.localScale = Vector3.one;
		body.transform.Rotate (data.rotation);
		body.transform.localPosition = new Vector3(data.point.x, data.point.y,0);
	}

	/// <summary>
	/// The lookup result is cached. A new search runs only while the cached reference compares
	/// equal to null, for example after the mask has been destroyed.
	/// </summary>
	private GameObject getMaskGo {
		get{ 
			if (maskGo == null) {
				maskGo = GameObject.Find ("mask");
			}
			return maskGo;
		}
	}
	
	
}
