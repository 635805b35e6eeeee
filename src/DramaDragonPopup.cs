/*
 * Plays a full-screen dragon cutscene. Start places this object at z 100, adds an oversized black
 * backdrop, requests two effect bundles and starts drama script "15". Each load callback parents
 * its effect under this object and then releases that bundle. When the drama reports its end,
 * onEnd destroys this object and the drama popup, calls onOver and releases both bundles again.
 * onOver must be assigned before the drama ends.
 */
using UnityEngine;
using AssemblyCSharp;

public class DramaDragonPopup : MonoBehaviour {
	private UISprite bg;
	public UIEventListener.VoidDelegate onOver;
	void Start () {
		transform.localPosition = new Vector3(0,0,100);
		bg =UICreate.createUISprite(gameObject, "black_bg", 0, 0);
		// The size is the screen in UI units (screen size divided by GlobalVar.scaleRatio) plus
		// 200. For example, a 1280 wide screen at ratio 1 gives a width of 1480, which overlaps
		// each edge by 100.
		bg.SetDimensions(Screen.width / GlobalVar.scaleRatio + 200, Screen.height / GlobalVar.scaleRatio + 200);

		LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath("GUI_wuYun", "effects"), loadBodyComplete, null,null,null,LoadPriority.LOW);
		LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath("GUI_yuanShen_qingLong", "effects/dragonEffcet"), loadBodyComplete2, null,null,null,LoadPriority.LOW);
		
		DramaPopup.play("15");
		DramaPopup.instance.onPlayEnd=onEnd;
	}	
	private void onEnd(GameObject g){
		Destroy (this.gameObject);
		DramaPopup.Destory();
		onOver(null);

		LoadManager.getInstance().removeResource(UrlManager.ModelPath("GUI_wuYun", "effects"));
		LoadManager.getInstance().removeResource(UrlManager.ModelPath("GUI_yuanShen_qingLong", "effects/dragonEffcet"));
	}
	public void loadBodyComplete(LoadParam param){
		GameObject body = Instantiate (param.assetbundle.Load("GUI_wuYun", typeof(GameObject))) as GameObject;
		body.transform.parent = this.transform;
		body.transform.localScale = Vector3.one;
		body.transform.localPosition = Vector3.zero;
		EffectUitl.resetShader (body.transform);

		LoadManager.getInstance().removeResource(UrlManager.ModelPath("GUI_wuYun", "effects"));
	}

	public void loadBodyComplete2(LoadParam param){
		GameObject body = Instantiate (param.assetbundle.Load("GUI_yuanShen_qingLong", typeof(GameObject))) as GameObject;
		body.transform.parent = this.transform;
		// The dragon starts at a tenth of its scale, 400 units forward on negative z.
		body.transform.localScale = new Vector3(0.1f, 0.1f, 1);
		body.transform.localPosition = new Vector3(0, 0, -400);
		EffectUitl.resetShader (body.transform);
		LoadManager.getInstance().removeResource(UrlManager.ModelPath("GUI_yuanShen_qingLong", "effects/dragonEffcet"));

		// It then grows to 1.5 scale over 2 seconds through the NGUI scale tween.
		TweenScale.Begin(body, 2, new Vector3(1.5f, 1.5f, 1));
	}
}
