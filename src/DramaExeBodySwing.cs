/*
 * Makes the player's avatar bob up and down. start plays the "fall2" animation. play then tweens
 * the avatar 100 units down over 0.6 seconds, and onFinished tweens it back up. Each tween's
 * finish starts the other, so the bobbing repeats for as long as the tweens keep finishing. Both
 * tweens set z to 0.
 */
using UnityEngine;
using AssemblyCSharp;
/// <summary>
///晃动 
/// </summary>
public class DramaExeBodySwing{
	public UIEventListener.VoidDelegate onOver;
	public DramaExeVO data;
	public void start() {
		GlobalVar.player.avatar.animation.Play ("fall2");
		play ();
	}
	public void play() {
		GameObject target = GlobalVar.player.avatar;
		TweenPosition tp =  TweenPosition.Begin(target,0.6f,new Vector3(target.transform.localPosition.x,target.transform.localPosition.y-100,0));
		tp.method = UITweener.Method.EaseIn;
		tp.AddOnFinished(onFinished);
	}
	public void onFinished() {
		GameObject target = GlobalVar.player.avatar;
		TweenPosition tp =  TweenPosition.Begin(target,0.6f,new Vector3(target.transform.localPosition.x,target.transform.localPosition.y+100,0));
		tp.method = UITweener.Method.EaseIn;
		tp.AddOnFinished(play);
	}
}
