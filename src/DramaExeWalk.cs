/*
 * Walks the player to data.point and reports when the player arrives. start registers this step
 * and two repeating polls. checkStart waits until the player exists and is not attacking, then
 * issues the move and starts checkMove, which re-issues the move whenever the player has stopped.
 * check ends the step on arrival. dispose removes all three polls.
 */
using UnityEngine;
using AssemblyCSharp;

public class DramaExeWalk : IExeAction{
	public UIEventListener.VoidDelegate onOver;
	public DramaExeVO data;
	public void start() {
		DramaExeFuben0.currentExe = this;
		FrameTimerManager.getTimer ().add (1, 0, checkStart);
		FrameTimerManager.getTimer ().add (1, 0, check);
	}
	private void checkStart(){
		if (GlobalVar.player != null) {
			if (!GlobalVar.player.IsAttacking ()) {
				GlobalVar.player.moveToObject (new Vector2 (data.point.x, data.point.y), RolePlayer.SCENE);
				FrameTimerManager.getInstance ().add (10, 0, checkMove);
				FrameTimerManager.getTimer ().remove (checkStart);
			}
		}
	}
	private void check() {
		if (GlobalVar.player != null) {
			if (GlobalVar.player.avatar != null) {
				// data.point.y is compared with the avatar's local z. Both sides are truncated to
				// int, so 3805.9 matches 3805.
				if ((int)GlobalVar.player.avatar.transform.localPosition.x == (int)data.point.x &&
				    (int) GlobalVar.player.avatar.transform.localPosition.z == (int)data.point.y) {
					end();
				}
			}
		}
	}
	void checkMove(){
		if(!GlobalVar.player.isMove())
			GlobalVar.player.moveToObject (new Vector2 (data.point.x, data.point.y), RolePlayer.SCENE);
	}
	public void end(){
		FrameTimerManager.getInstance ().remove (checkMove);
		FrameTimerManager.getTimer ().remove (check);
		onOver (null);
	}
	public void dispose(){
		FrameTimerManager.getTimer ().remove (checkStart);
		FrameTimerManager.getInstance ().remove (checkMove);
		FrameTimerManager.getTimer ().remove (check);
	}
}
