/*
 * Lets the player move and waits for one full production run of SkillPrepare. It polls each tick
 * until production starts, then polls until it stops, and then calls onOver.
 */
using UnityEngine;
using AssemblyCSharp;

public class DramaExeCheckCollect
{
	public UIEventListener.VoidDelegate onOver;
	public DramaExeVO data;

	public void start(){
		DramaControl.getInstance().canMove = true;
		FrameTimerManager.getTimer().add(1,0,check);
	}

	private void check(){
		if (SkillPrepare.instance != null && SkillPrepare.instance.ProduceIsRunning()) {
			FrameTimerManager.getTimer().remove(check);
			FrameTimerManager.getTimer().add(1,0,checkCollect);
		}
	}

	private void checkCollect(){
		// This runs only after SkillPrepare.instance has been seen as non-null.
		if (!SkillPrepare.instance.ProduceIsRunning()) {
			FrameTimerManager.getTimer().remove(checkCollect);
			onOver(null);
		}
	}
}
