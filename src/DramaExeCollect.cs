/*
 * Attaches an effect loaded from the swordGet model path to the player avatar and destroys it 60
 * ticks later.
 */
using AssemblyCSharp;
using UnityEngine;

public class DramaExeCollect
{
	private UIEffect effect;
	public void start(){
		effect = UICreate.createEffect(GlobalVar.player.avatar,UrlManager.ModelPath("swordGet","effects/newbie"),0,0,0,null);
		effect.transform.localRotation = new Quaternion(0,0,0,0);
		FrameTimerManager.getInstance().add(60,1,dispose);
	}
	
	private void dispose(){
		GameObject.Destroy(effect.gameObject);
	}
}
