/*
 * Plays the match-start ready-go sequence as a singleton popup: getInstance creates it on a new
 * GameObject, and Start builds three hidden images and schedules the steps. Two seconds in, the
 * background and the ready image appear; at three seconds ready is swapped for go, and one second
 * later the popup destroys itself. destroy unloads the images and clears the singleton, so the
 * next getInstance builds a fresh one.
 */
using Proto;
using UnityEngine;
using AssemblyCSharp;

//匹配成功、准备、比赛开启
public class SpanLadderReadyGo : Popup
{
	private static SpanLadderReadyGo instance;
	private SimpleBg myBg;
	private SimpleBg ready;
	private SimpleBg go;
	
	public SpanLadderReadyGo()
	{
	
	
	}

	void Start()
	{
		
		w = 251;
		h = 219;
		
		initUI();
		OnLaterStart();
	}
	
	private void initUI()
	{
		this.gameObject.name = "SpanLadderReadyGo";
		this.gameObject.transform.localScale = Vector3.one;
		
		myBg  = UICreate.createSimpleBg(this.gameObject, UrlManager.GetImagesPath("area/readyGoBg.png"), 397, -255, 394, 343);
		myBg.setLocation(102,-105, 0);
		myBg.depth = 1;
		myBg.gameObject.SetActive(false);

		ready  = UICreate.createSimpleBg(this.gameObject, UrlManager.GetImagesPath("area/ready.png"), 397, -255, 359, 182);
		ready.setLocation(63,-114, 0);
		ready.depth = 2;
		ready.gameObject.SetActive(false);

		go  = UICreate.createSimpleBg(this.gameObject, UrlManager.GetImagesPath("area/go.png"), 397, -255, 294, 207);
		go.setLocation(83,-114, 0);
		go.depth = 2;
		go.gameObject.SetActive(false);
		
		updateUI();
	}
	protected override void OnLaterStart()
	{
		base.OnLaterStart();
		// Offsets the popup by half the size set in Start so it is centered around its origin.
		this.gameObject.transform.localPosition = new Vector3(-w/2, h/2, 0);
		
	}
	public void showWindow()
	{
		show();
	}
	
	private void  updateUI()
	{
		Invoke("Ready", 2);
		Invoke("goNext", 3);
	}

	private void Ready()
	{
		myBg.gameObject.SetActive(true);
		ready.gameObject.SetActive(true);
	}
	
	private void goNext()
	{
		go.gameObject.SetActive(true);
		ready.gameObject.SetActive(false);
		Invoke("clean", 1);
		
	}
	
	private void clean()
	{
		destroy();
		
	}

	override public void destroy()
	{
		// Cancels the pending go and clean steps so they do not fire after the images are
		// unloaded.
		CancelInvoke("goNext");
		CancelInvoke("clean");
		
		if (myBg != null)
		{
			myBg.Unload();
			myBg = null;
		}
		if (ready != null)
		{
			ready.Unload();
			ready = null;
		}
		if (go != null)
		{
			go.Unload();
			go = null;
		}
		
		instance = null;
		base.destroy();
	}
	
	public static SpanLadderReadyGo getInstance()
	{
		if (instance == null)
		{
			GameObject temp = new GameObject();
			instance = temp.AddComponent<SpanLadderReadyGo>();
			
			temp.name = "SpanLadderReadyGo";
			temp.transform.localScale = Vector3.one;
			temp.transform.localPosition = Vector3.zero;
		}
		
		
		return instance;
	}
	
}
