/*
 * Shows a small popup with a title, an image and a challenge button. Pressing the button sends a
 * "menuOpen" notification carrying ModuleParam "fuBenZhanYao" and destroys the popup. getInstance
 * lazily creates one shared object. showWindow calls show and stores the guide flag and title.
 * Start then sizes the popup, builds the widgets and either shows the guide on the button or sets
 * the parent panel's depth. When showWindow runs before Start, isGuide is already set when
 * checkNewBie reads it.
 */
using UnityEngine; 
using AssemblyCSharp;
public class NewBieFuben : Popup
{
	private UISlicedSprite bg;
	private UILabel titlelabel;
	private string titleStr;

	private static NewBieFuben instance;
	//关闭按钮
	protected Button      btnClose;

	SimpleBg fubenBtn;
	Button btnChallenge;
	bool isGuide;

	private void Start()
	{
		// w and h must be set before initUI, because the background is scaled to them (150 by
		// 192).
		isModel=false;
		w=150;
		h=192;
		initUI();
		OnLaterStart();
	}

	private void initUI()
	{
		name = "NewBieFuben";
		gameObject.transform.localScale = Vector3.one;
		//创建背景
		bg = NGUITools.AddWidget<UISlicedSprite>(gameObject);
		bg.depth = 0;
		bg.pivot = UIWidget.Pivot.TopLeft;
		bg.name = "Background";

		bg.spriteName = "defaultBaseboard0";
		// The atlas is taken from the first of the three settings atlases that holds the sprite;
		// if none holds it, no atlas is assigned.
		if (MyUISettings.atlas.GetSprite(bg.spriteName) != null)
			bg.atlas = MyUISettings.atlas;
		else if (MyUISettings.atlas2.GetSprite(bg.spriteName) != null)
			bg.atlas = MyUISettings.atlas2;
		else if (MyUISettings.atlas3.GetSprite(bg.spriteName) != null)
			bg.atlas = MyUISettings.atlas3;
		bg.transform.localScale = new  Vector3(w,h,1);

		titlelabel = UICreate.createLabel(gameObject, "", 25, 33, 100, 30, 20);
		titlelabel.name = "Titlelabel";
		titlelabel.text = titleStr;
		titlelabel.pivot = UIWidget.Pivot.Center;
		titlelabel.depth = 1;
		titlelabel.transform.localPosition = new Vector3(25, 33, 0);

		btnChallenge=UICreate.createButton(gameObject, "button", 0, 0, 125, 60, 24);
		btnChallenge.setText(LanUtil.getValue(101221));
		btnChallenge.setLocation(24, -110, -10);
		btnChallenge.setSize(125, 60);
		btnChallenge.isClickSound=false;
		btnChallenge.setDepth(1);
		btnChallenge.onClick=new UIEventListener.VoidDelegate(onBtnClick);



		btnClose = UICreate.createButton(gameObject, "", 0, 0, 125, 60, 24);
		btnClose.name = "closeButton";
		btnClose.setSize(48, 48);
		btnClose.isClickSound=false;
		btnClose.styleName = "closeButton";
		btnClose.setDepth(1);
		btnClose.transform.localPosition = new Vector3(95, 40, 0);

		UIEventListener btnCloseListener = UIEventListener.Get(btnClose.gameObject);
		btnCloseListener.onClick = onClose;
		fubenBtn=UICreate.createSimpleBg(gameObject, UrlManager.GetImagesPath("newbie/zhanyaofengmo.png"), 24, -35, 64, 70, 0);
		fubenBtn.depth=1;
		updateUI();
		// This reads isGuide, so the guide choice follows the flag passed to showWindow.
		checkNewBie();
	}
	private void checkNewBie()
	{
		if(isGuide)
		{
			NewBieUtil.ShowGuiding(btnChallenge);
		}
		else 
		{
			// This reads transform.parent, so the object must already be parented when Start runs.
			if(transform.parent.GetComponent<UIPanel>()!=null)
				transform.parent.GetComponent<UIPanel>().depth=2;
		}

	}

	public virtual void onClose(GameObject gameobject)
	{
		destroy();
	}
	protected override  void OnLaterStart()
	{
		base.OnLaterStart ();
		gameObject.transform.localPosition=new Vector3(230.0f,-50f,-200f);
	}
	public void showWindow(string title, bool isGuide=false)
	{
		show();
		this.isGuide = isGuide;
		titleStr = title;
		updateUI();
	}
	void updateUI()
	{
		if(titlelabel != null)
		{
			titlelabel.text = titleStr;
		}
	}
	
	void onBtnClick(GameObject go)
	{
		AppFacade.getInstance().SendNotification("menuOpen",new ModuleParam("fuBenZhanYao"));
		destroy();
	}
	
	public override void destroy()
	{
		base.destroy();
	}
	public static NewBieFuben getInstance()
	{
		// Later calls return the same object until the static field is replaced.
		if(instance == null)
		{

			GameObject windowObject = new GameObject();
			instance = windowObject.AddComponent<NewBieFuben>();
			windowObject.name = "NewBieFuben";
			windowObject.transform.localScale=Vector3.one;
			windowObject.transform.localPosition = new Vector3(0, 0, -200);
		}
		return instance;
	}
	
	public static NewBieFuben Instance
	{
		get { return instance; }
	}
	
	
}
