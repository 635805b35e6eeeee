/*
 * Shows a singleton popup of text, optionally followed by a live countdown, that closes on any
 * press. getInstance stores the text and target time and calls setData, which only records the
 * text until initUI has built the labels; initUI then replays setData. setData sizes the window to
 * the label's height; when the text is 560 units tall or more it hides the short label, and
 * onComplete, raised by the scroll container, builds a second label inside the scroll area
 * instead. A nearly invisible full-screen sprite with a screen-sized collider on the content
 * catches presses, and destroy unregisters the timers and shows the hall salary display again.
 */
using System;
using UnityEngine;
using AssemblyCSharp;

public class IntroduceWindow : Window
{
		private ScrollContainer scroll;
		private UILabel descLabel;
		private UILabel descLabel2;
		private UIAtlasSimpleBg titleLabel;
		private int containHeight;
		public static IntroduceWindow instance;
		private string myContent;
		private UISprite transparentBg;
		private BoxCollider boxCollider;
		private UISprite myBg;
		/// <summary>
		/// A negative value means no countdown; otherwise it is the target tick that
		/// GlobalVar.cur_tick is subtracted from.
		/// </summary>
		private long time = -1;
		RaycastHit hit;
		public int lineWidth = 378;
		private int tempTime = 0;
		private bool isClick=false;

		public IntroduceWindow () 
		{
		}

		public static IntroduceWindow getInstance (string con,long time = -1)
		{
			if(instance==null)
			{
				GameObject go = new GameObject();
				instance = go.AddComponent<IntroduceWindow>();
				go.name = "introduceWindow";
			}
			AudioUtil.playClickBtnSound();
			instance.myContent = con;
			instance.time = time;
			instance.setData(instance.myContent,instance.time);
			return instance;
		}
		protected override void OnLaterStart ()
		{
			base.OnLaterStart ();
			// Offsetting by half the width and height centres the window, and z -500 puts it in
			// front of normal windows.
			setLocation(-this.w/2, this.h / 2, -500);
			// The parent's collider is disabled so it cannot take presses meant for this popup's
			// own full-screen collider.
			getParent().GetComponent<BoxCollider>().enabled = false;
		}
		protected override void OnStart ()
		{
			setSize(300, 50);
			base.closeBtn.gameObject.SetActive(false);
			base.bg.gameObject.SetActive(false);
			setBGStyle("defaultBaseboard0");
			initUI();
			updateReaderQ(3410);
	    }
	private void onComplete(GameObject g)
	{
		// The active state of descLabel records what setData decided: active means the text fit,
		// so the scroll label is not needed.
		if(descLabel.gameObject.activeSelf)return;
		scroll.setBarLocation(new Vector3(383,-277,0));

		myBg.height = 580;

		myBg.transform.localPosition = new Vector3(0, -118, 0);

		descLabel2 = UICreate.createLabel(scroll.content.gameObject, "", 0, 0, 100, 30, 20);
		descLabel2.depth = NGUITools.CalculateNextDepth(content);
		descLabel2.pivot = UIWidget.Pivot.TopLeft;
		descLabel2.lineWidth = lineWidth;
		descLabel2.effectStyle = UILabel.Effect.None;
		descLabel2.color = Color.black;
		descLabel2.overflowMethod = UILabel.Overflow.ResizeHeight;
		descLabel2.transform.localPosition = Vector3.zero;
		descLabel2.spacingY = 4;
		// This fixed depth replaces the computed depth set above, which puts the text just above
		// myBg at depth 1.
		descLabel2.depth = 2;
		descLabel2.text = myContent;
	}
	 protected void initUI()
		{
			scroll = UICreate.createScrollContainer(gameObject);
			scroll.setSize(420, 550);
			scroll.setLocation(19, -183, 0);
			scroll.dragable = true;
			scroll.showBar(true);
			scroll.setDepth(getParentDepth()+3);
			scroll.onComplete = onComplete;

			 descLabel = UICreate.createLabel(content, "", 0, 0, 100, 30, 20);
			descLabel.depth = NGUITools.CalculateNextDepth(content);
			descLabel.name = "descLabel";
			descLabel.text = "";
			descLabel.pivot = UIWidget.Pivot.TopLeft;
			descLabel.lineWidth = 270;
			descLabel.overflowMethod = UILabel.Overflow.ResizeHeight;
			descLabel.transform.localPosition =new Vector3(20, 17, 0);
			descLabel.SetDimensions(lineWidth, 126);
			
			descLabel.spacingY = 4;
			descLabel.depth = 2;

		    myBg = UICreate.createUISprite(content, "defaultBaseboard0", 480, -320, null, null);
		    myBg.name = "myBg";
			myBg.type =  UISprite.Type.Sliced;
			myBg.spriteName = "defaultBaseboard0";
			myBg.pivot = UIWidget.Pivot.TopLeft;
			myBg.depth = 1;
			myBg.SetDimensions(335, 100);

			transparentBg = UICreate.createUISprite(content, "black_bg", 480, -320, null, null);
			transparentBg.name = "transparentBg";
			transparentBg.atlas = MyUISettings.atlas;
			transparentBg.type =  UISprite.Type.Sliced;
			transparentBg.spriteName = "black_bg";
			transparentBg.pivot = UIWidget.Pivot.TopLeft;
			// An alpha of 0.01 leaves the sprite practically invisible, and its size of the screen
			// plus 500 in each direction covers the whole view behind the popup.
			transparentBg.color = new Color(0.01f, 0.01f, 0.01f, 0.01f);
			transparentBg.depth = 0;
			transparentBg.SetDimensions(Screen.width + 500, Screen.height + 500);
			UIPanel p = content.AddComponent<UIPanel>();
		    p.depth = getParentDepth();
		    p.renderQueue = UIPanel.RenderQueue.StartAt;
		    // Starting at render queue 3500 draws this panel after panels whose queues start
		    // lower, such as NGUI's default of 3000.
		    p.startingRenderQueue = 3500;
			boxCollider = NGUITools.AddWidgetCollider(content);
			boxCollider.center = Vector3.zero;
			boxCollider.size = new Vector3(Screen.width,Screen.height, 0);

			UIEventListener uiListener = UIEventListener.Get(content);
			
			// Any press that reaches the content collider closes the popup, including presses on
			// the text itself.
			uiListener.onPress = onPress;

			setData(myContent,time);
		}
	 private void onPress(GameObject go, bool isPress)
	 {
			if(isPress)
			{
				destroy();
			}
	 }

	protected void setData(string con,long time)
	{
			myContent = con;
			// Before initUI has run the labels do not exist, so only the content is kept; initUI
			// calls this method again with it.
			if(descLabel==null)return;
			descLabel.text = myContent;
			descLabel.effectStyle = UILabel.Effect.None;
			descLabel.color = Color.black;
			Vector2 size = descLabel.printedSize;

			// 获取节点的长度
			Vector3 bounds = NGUIMath.CalculateRelativeWidgetBounds(descLabel.transform).size;
			// The bounds are scaled by the label's local y scale before sizing; for example a
			// 200-unit-high label gives a 420 by 250 window.
			bounds.y = bounds.y * descLabel.transform.localScale.y;
			setSize(420, (int)bounds.y + 50);
			setLocation(-this.w / 2, this.h / 2,-10);

			// With bounds of 600 the short label is hidden, and the full text is shown by the
			// label that onComplete creates inside the scroll area.
			descLabel.gameObject.SetActive(bounds.y < 560);
	        if(time>=0)
			{
				descLabel.alignment = NGUIText.Alignment.Center;
				descLabel.pivot = UIWidget.Pivot.Center;
				// The remaining value is the target tick minus the current tick, so a time of 1000
				// at tick 940 passes 60 to the formatter; removing before adding keeps a repeated
				// call from registering the handler twice.
				descLabel.text = myContent+TimeTransform.getInstance().transSeconds6((int)(time-GlobalVar.cur_tick));
				TimeManager.remove(onTimeCount);
				TimeManager.add(onTimeCount);
			}else
			{
				descLabel.text = myContent;
			}
			myBg.SetDimensions(this.w, this.h);
			myBg.transform.localPosition = new Vector3(0,50,0); 
			// This puts the full-screen sprite's centre at the screen centre relative to the
			// window; for a 1280 by 720 screen and a 420 by 250 window it lands at (-430, 235).
			transparentBg.transform.localPosition = new Vector3(-Screen.width/2 + w/2, Screen.height/2 - h/2,0); 
			boxCollider.center = new Vector3(w/2,(-h)/2,0);
			boxCollider.size = new Vector3(Screen.width,Screen.height, 0);

			if(HallPanel.instance!=null)HallPanel.instance.ShowSalary(false);
	}
	private void onTimeCount()
	{
			tempTime = (int)(time-GlobalVar.cur_tick);
			// Once the target passes, the count is clamped to 0 and the handler unregisters
			// itself, so the label stays at the zero reading.
			if(tempTime<0)
			{ 
				tempTime = 0;
				this.CancelInvoke("onTimeCount");
				TimeManager.remove(onTimeCount);
			}
			descLabel.text = myContent+TimeTransform.getInstance().transSeconds6(tempTime);
	}
	private void onFrame()
	{
		// The isClick latch lets only the first held press act; destroy clears it again.
		if (Input.GetMouseButton(0)&&!isClick)
		{ 
			isClick = true;
			Ray ray = UICamera.mainCamera.ScreenPointToRay(Input.mousePosition);
			if (Physics.Raycast(ray, out hit, 100))
			{ 
				if (hit.collider != null && (hit.transform.parent != null && hit.transform.parent.name == "IntroduceWindow" || hit.collider.name == "IntroduceWindow"))
				{ 
					destroy();
				}else
				{
					destroy();
				}
			} 
		} 
	}
		public override void destroy ()
		{
			// The isShow check stops a second call from repeating the teardown and the salary
			// display change.
			if(!isShow)return;
			isClick = false;
			TimeManager.remove(onTimeCount);
			FrameTimerManager.getInstance("default").remove(onFrame);
			if(HallPanel.instance!=null)HallPanel.instance.ShowSalary(true);
			base.destroy ();
		}
}
