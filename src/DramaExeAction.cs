/*
 * Stops the player, then turns the thing named by data.thingId to data.dir and sets its Animator
 * "action" parameter, and reports completion at once. If swithAction is nonzero, a one-shot timer
 * with delay swithDelay later switches "action" to that value.
 */
using UnityEngine;
using AssemblyCSharp;

public class DramaExeAction {
	public UIEventListener.VoidDelegate onOver;
	public DramaExeVO data;
	AnimalPlayer target;
	private int step = 1;
	public void start() {
		if (GlobalVar.player != null)
			GlobalVar.player.stopWalking ();
				target = ThingUtil.getThingById (data.thingId) as AnimalPlayer;
				target.direction = data.dir;
				target.self.GetComponent<Animator>().SetInteger ("action", data.action);
				onEnd ();
	}
	void onEnd() {
		onOver (null);
		if (data.swithAction != 0) {
			FrameTimerManager.getInstance().add((int)data.swithDelay,1,toAction);
		}
	}
	void toAction(){
		target.self.GetComponent<Animator> ().SetInteger ("action", data.swithAction);
	}
}
