/*
 * Shows a single popup describing equipment refine bonuses. setLabel turns the level data and the
 * equipProperty config into colour-tagged strings. Start adds the panel, a large collider and the
 * click handler, then InitUI builds the labels and background from those fields, stacking them
 * downward. Because InitUI reads what setLabel stored, setLabel needs to run before Start,
 * straight after getInstance. Any click calls dispose, which clears the static instance so the
 * next getInstance builds a new popup.
 */
using System.Collections.Generic;
using UnityEngine;
using AssemblyCSharp;

public class ProPanel : MonoBehaviour {
	public UISprite proBg;
	public UILabel titleLabel;
	public UILabel proLabel;//属性加成
	private UILabel levelLabel;//当前等级
	private UILabel nextLabel;//下一级别文字
	private UILabel nextProLabel;//下一级属性加成
	private UIPanel uiPanel;

	
	private static ProPanel instance;
	
	private string title;
	private string proStr;
	private string nextProStr;
	private string levelStr;
	private string nextStr;
	
	private int proFontSize=18;
	private int proSpaceY=5;
	/// <summary>
	/// Running y offset: it starts at -90 in setLabel and grows more negative as each label's
	/// printed height is subtracted.
	/// </summary>
	private int proHeight;		//属性文字高度
	
	private int bgWidth=0;//背景宽度；
	
	private Dictionary<string, object> configData;
	
	
	/// <summary>
	/// Creates the popup under the window UI root on first use; later calls return the same object
	/// until dispose.
	/// </summary>
	public static ProPanel getInstance(){
		if(instance == null){
			GameObject go=UICreate.createGameObject(DataUtils.getWindowUIGo,0,0,0);
			instance=go.AddComponent<ProPanel>();
			go.name="ProPanel";
		}
		return instance;
	}
	
	void Start () {
		this.gameObject.transform.localScale=Vector3.one;
		uiPanel=this.gameObject.AddComponent<UIPanel>();
		uiPanel.depth=PopupUtil.getNewDepth();
		uiPanel.renderQueue = UIPanel.RenderQueue.StartAt;
		uiPanel.startingRenderQueue=3400;
		// The collider is far larger than the popup, so a click anywhere over it closes the popup
		// through onAllclick.
		BoxCollider box=this.gameObject.AddComponent<BoxCollider>();
		box.size=new Vector3(2000,1000,0);
		box.center=new Vector3(200,0,0);
		UIEventListener.Get (this.gameObject).onClick = onAllclick;
		InitUI();
	}
	
	public void InitUI(){
		if(titleLabel == null){
			titleLabel =UICreate.createColorLabel(this.gameObject,title,0,0,100,30,20);
			titleLabel.alignment=NGUIText.Alignment.Center;
			titleLabel.pivot=UIWidget.Pivot.Center;
			titleLabel.name = "titleLabel";
			titleLabel.transform.localPosition= new Vector3(bgWidth/2,-27,0);
		}
		if(levelLabel == null){
			levelLabel =UICreate.createLabel(this.gameObject,levelStr,0,0,100,30,20);
			levelLabel.name = "levelLabel";
			levelLabel.effectStyle=UILabel.Effect.None;
			levelLabel.transform.localPosition= new Vector3(21,-60,0);
		}
		if(proLabel == null){
			proLabel=UICreate.createLabel(this.gameObject,proStr,0,0,100,30,20);
			proLabel.name = "proLabel";
			proLabel.fontSize=proFontSize;
			proLabel.pivot=UIWidget.Pivot.TopLeft;
			proLabel.overflowMethod=UILabel.Overflow.ResizeHeight;
			proLabel.spacingY=proSpaceY;
			proLabel.effectStyle=UILabel.Effect.None;
			proLabel.SetDimensions(250,18);
			proLabel.transform.localPosition= new Vector3(25,proHeight,0);
			// Example: proHeight -90 and a printed height of 46 leaves -136 for the next label.
			proHeight -= (int)proLabel.printedSize.y;
		}
		if(nextLabel == null){
			nextLabel =UICreate.createLabel(this.gameObject,nextStr,0,0,100,30,20);
			nextLabel.name = "nextLabel";
			nextLabel.pivot=UIWidget.Pivot.TopLeft;
			nextLabel.effectStyle=UILabel.Effect.None;
			nextLabel.spacingY=proSpaceY;
			nextLabel.transform.localPosition= new Vector3(21,proHeight+10,0);
			proHeight -= (int)(nextLabel.printedSize.y);
		}
		if(nextProLabel == null){
			nextProLabel=UICreate.createLabel(this.gameObject,nextProStr,0,0,100,30,20);
			nextProLabel.name = "nextProLabel";
			nextProLabel.fontSize=proFontSize;
			nextProLabel.pivot=UIWidget.Pivot.TopLeft;
			nextProLabel.overflowMethod=UILabel.Overflow.ResizeHeight;
			nextProLabel.spacingY=proSpaceY;
			nextProLabel.effectStyle=UILabel.Effect.None;
			nextProLabel.SetDimensions(250,18);
			nextProLabel.transform.localPosition= new Vector3(25,proHeight,0);
			// With no next-level bonuses the offset is moved back by 30, so the background loses
			// that empty band.
			if(string.IsNullOrEmpty(nextProStr))proHeight +=30;
		}
		if(proBg ==null){
			proBg =UICreate.createUISprite(this.gameObject,"defaultBaseboard0",0,0,null,null);
			proBg.name = "proBg";
			proBg.pivot=UIWidget.Pivot.TopLeft;
			proBg.depth=0;
			proBg.transform.localPosition= new Vector3(0,0,1);
			// Height is the stacked text plus an 80 margin; continuing the example, a nextLabel
			// height of 50 gives -186, an empty nextProStr raises it to -156, and the background
			// is 236 tall.
			proBg.SetDimensions(bgWidth,Mathf.Abs(proHeight)+80);
		}
		// Moves the popup up by the proLabel offset, 90 when that label was placed at -90.
		this.gameObject.transform.localPosition = new Vector3(-360,Mathf.Abs((int)proLabel.transform.localPosition.y),-450);
	}
	
	/// <summary>
	/// Resets every string and the layout counters, then fills them only for ProType.intensify; for
	/// other types the strings stay empty and bgWidth stays 0.
	/// </summary>
	public void setLabel(ProData data){
		proStr="";
		nextProStr="";
		levelStr="";
		nextStr="";
		proHeight=-90;
		bgWidth=0;
		if( data.type==ProType.intensify){
			configData = AssemblyCSharp.JsonUtil.getMiniObject(ConfigManager.getInstance().getMiniJson("equipProperty"),"8.refine_lvl") as Dictionary<string, object>;
			Dictionary<string, object> mInterData = AssemblyCSharp.JsonUtil.getMiniObject (configData, data.currentLevel.ToString ()) as Dictionary<string, object>;
			// Bracketed hex codes are NGUI colour tags and [-] ends the latest one; bonuses and
			// level are blue when the refine suit is active and grey otherwise.
			nextStr+="[606060]";
			if(PlayerInfoUtil.refineSuit.is_activity==1){
				proStr+="[0050FF]";
				levelStr+="[0050FF]";
			}else{
				proStr+="[606060]";
				levelStr+="[606060]";
			}

			title=LanUtil.getValue("100552");
			
			Dictionary<string, object> percentDict = AssemblyCSharp.JsonUtil.getMiniObject (mInterData, "percent") as Dictionary<string, object>;
			if(percentDict !=null){
			foreach(KeyValuePair<string,object> perDir in percentDict){
				// Bonus entries of 0 are skipped; each other entry adds one line of name, the
				// 100556 text, " + ", value and "%".
				if(System.Convert.ToInt32(perDir.Value)==0)continue;
					proStr+=LanUtil.StringProfile(IntensifyUtil.switchProStringToName(perDir.Key),LanUtil.getValue("100556")," + ",perDir.Value.ToString(),"%\n");
				}
			}
			if(PlayerInfoUtil.refineSuit.is_activity==1){
				// An active suit shows the 100563 text in red after the level; otherwise the red
				// part shows the current count out of 12.
				levelStr+=LanUtil.StringProfile(LanUtil.getValue("100553"),data.currentLevel.ToString(),"[-][FF0000]（"+LanUtil.getValue(100563)+"）[-]");
			}else{
				levelStr+=LanUtil.StringProfile(LanUtil.getValue("100553"),data.currentLevel.ToString(),"[-][FF0000]（",data.currentCount.ToString(),"/12）[-]");
			}
			proStr +="[-]";
			// A nextLevel of 0 means there is no next level, so the else branch shows the 100555
			// and 100563 texts instead of next-level bonuses.
			if(data.nextLevel !=0){
				nextStr+=LanUtil.StringProfile(LanUtil.getValue("100554"),"[-][FF0000]（",data.nextCount.ToString(),"/12）[-]\n[606060]",LanUtil.getValue("100553"),data.nextLevel.ToString(),"[-]");
				nextProStr+="[606060]";
				Dictionary<string, object> mNextData = AssemblyCSharp.JsonUtil.getMiniObject (configData, data.nextLevel.ToString ()) as Dictionary<string, object>;
				Dictionary<string, object> nextMpercentDict = AssemblyCSharp.JsonUtil.getMiniObject (mNextData, "percent") as Dictionary<string, object>;
				if(nextMpercentDict !=null){
					foreach(KeyValuePair<string,object> perDir in nextMpercentDict){
					if(System.Convert.ToInt32(perDir.Value)==0)continue;
						nextProStr+=LanUtil.StringProfile(IntensifyUtil.switchProStringToName(perDir.Key),LanUtil.getValue("100556")," + ",perDir.Value.ToString(),"%\n");
					}
					nextProStr +="[-]";
					
				}
			}else{
				nextStr+=LanUtil.StringProfile(LanUtil.getValue("100555"),"[-]\n[FF0000]（"+LanUtil.getValue(100563)+"）[-]");
			}
			bgWidth=310;
		}
	}
	
	//点击关闭窗体
	public void onAllclick(GameObject go){
		dispose();
	}
	
	/// <summary>
	/// Clearing instance lets the next getInstance build a fresh popup; destroying the game object
	/// also removes every label under it.
	/// </summary>
	public void dispose(){
		if (proBg != null) GameObject.Destroy (proBg); //背景
		if(titleLabel != null){
			titleLabel.text="";
			titleLabel=null;
		}
		if(proLabel != null){
			proLabel.text="";
			proLabel=null;
		}
		instance=null;
		GameObject.Destroy(this.gameObject);
	}
}
