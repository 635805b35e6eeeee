/*
 * Shows data.world as vertically typed text on a new UI panel at depth 210. When typing ends, it
 * reports completion at once and destroys the panel later on a one-shot timer with delay 30.
 */
using UnityEngine;

public class DramaExeBlackScreen {
	public UIEventListener.VoidDelegate onOver;
	public DramaExeVO data;
	private UIPanel panel;
	public void start () {
		panel = NGUITools.AddChild<UIPanel>(DataUtils.getMainUIGo);
		panel.transform.localPosition = Vector3.zero;
		panel.depth = 210;

		TypeWord t = UICreate.create<TypeWord>(panel.gameObject);
		t.setType("vertical");
		DramaVO dvo = new DramaVO();
		dvo.speak = data.world;
		t.setData(dvo,false);
		t.onOver=onPlayOver;
	}
	void onPlayOver(GameObject g) {
		onOver(null);
		FrameTimerManager.getInstance().add(30,1,dispose);
	}
	void dispose() {
		GameObject.Destroy(panel.gameObject);
	}

}
