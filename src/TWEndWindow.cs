/*
 * Shows a single reused end-of-event popup with its own background, close button and ranking
 * button, and closes itself after a few seconds. getInstance creates the component once on a new
 * GameObject. OnStart builds the UI and starts a one-second timer. Closing, the ranking button and
 * the timeout all end in destroy, which stops the timer and resets the countdown to 7 so the next
 * showing starts fresh.
 */
using UnityEngine;
using AssemblyCSharp;

public class TWEndWindow :Window
{
	private static TWEndWindow instance = null;

	private Button closeBtn;

	private UISprite btnRanking;
	private UIAtlasSimpleBg winBg;
	private int disappearTime = 7;

	protected override void OnStart ()
	{
		z = -200;
		InitUI ();
	}
	private void InitUI(){
		// The inherited close button and background are hidden. The closeBtn field below hides the
		// base one, which is why base. is needed here.
		base.closeBtn.gameObject.SetActive (false);

		closeBtn = UICreate.createButton (content, "", 200, 100, 58, 58, 24);
		closeBtn.setDepth (10);
		closeBtn.styleName = "closeBtn";
		closeBtn.onClick = OnCloseClick;

		winBg = UICreate.createUIAtlasSimpleBg (content, 
			UrlManager.ModuleAtlasPath("TowardsWelkin","endWinBg","uiatlas"), 
			0, 65, 1, 1, 0);
		winBg.depth = 5;
		base.bg.gameObject.SetActive (false);

		btnRanking = UICreate.createUISprite (content, "ranking", 0, 10, OnRanking);  
		btnRanking.depth = 8;
		btnRanking.name = "btnRanking";

		// disappearTime is 7 and the repeat starts after one second, so OnTimer reaches -1 on its
		// eighth tick and the window closes about eight seconds after opening.
		if (disappearTime > 0 && !IsInvoking ("OnTimer"))
			InvokeRepeating ("OnTimer", 1, 1);
	}

	void OnRanking(GameObject go) {
		// Asks for the rank window to open before this window removes itself.
		AppFacade.getInstance ().SendNotification ("menuOpen",new ModuleParam("TowardsWelkinRankWin", 0, ModuleParam.ACTION_OPEN, null));
		destroy ();
	}

	void OnTimer()
	{
		disappearTime--;
		if (disappearTime < 0) {
			CancelInvoke ();
			destroy ();	
		}
	}

	private void OnCloseClick(GameObject go){
		destroy ();
	}

	public static TWEndWindow getInstance() {
		if (instance == null) {
			GameObject obj = new GameObject ();
			instance = obj.AddComponent<TWEndWindow> ();
			obj.name = "TWEndWindow";
		}
		return instance;
	}
	public override void show ()
	{
		base.show ();
	}
	public override void destroy(){
		CancelInvoke ();
		disappearTime = 7;
		if (winBg != null) {
			winBg.Clean ();
			winBg = null;
		}
		base.destroy ();
		LoadManager.getInstance ().removeResource (UrlManager.ModelPath("TowardsWelkin","uiatlas"));
	}
}
