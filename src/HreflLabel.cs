/*
 * Makes a UILabel's link text clickable. Start gives the object a BoxCollider over the label's
 * printed area if it has none, and registers a click listener that closes the item detail and tips
 * panels. OnClick reads the link under the hit point and, when the game state and scene allow it,
 * does one of three things. It opens a web address, opens the module named before the first
 * underscore, or sends the player along a route described by comma-separated numbers.
 */
using UnityEngine;
using System.Text.RegularExpressions;
using AssemblyCSharp;

//文本处理
public class HreflLabel : MonoBehaviour
{  
	private UILabel label;
    
    void Start(){
		
		label = gameObject.GetComponent<UILabel>();
		
		
		BoxCollider collider;
		
		if(gameObject.GetComponent<BoxCollider>() == null){
			collider = gameObject.AddComponent<BoxCollider>();
			// A Center pivot keeps the collider centred on the object. Any other pivot gets the
			// offset that fits a top-left pivot: half the width right and half the printed height
			// down.
			if(label.pivot == UIWidget.Pivot.Center)
				collider.center = Vector3.zero ;
			else
				collider.center = new Vector3(label.width / 2 , -label.printedSize.y / 2);
			collider.size = new Vector3(label.width , label.printedSize.y);
		}
		
		UIEventListener listener = UIEventListener.Get (gameObject);
		listener.onClick = onDecClickHandler;
	}
	
    void onDecClickHandler(GameObject go){

		AppFacade.getInstance().SendNotification ( "menuOpen" ,  new ModuleParam("itemDetail", -1, ModuleParam.ACTION_CLOSE));
		AppFacade.getInstance().SendNotification ( "menuOpen" , new ModuleParam("TipsPanel", -1, ModuleParam.ACTION_CLOSE) );
		
	}
    // When clicked, we will try to compare the mouse position to the bounds or each letter
    // to see if the HLINK was clicked.
    void OnClick()
    {
        // Get a reference to the label component.
        UILabel lbl = GetComponent<UILabel>();

        // Find the nearest link at and around the clicked position.
        string url = lbl.GetUrlAtPosition(UICamera.lastHit.point);
		
		// Links do nothing in game state 2, in cross-server scenes (which show an alert), and in
		// scenes with ids above 20000 other than the three listed.
		if(url == null || DragonRoadUtil.gameState == 2)
			return;
		
		if(FuBenUtil.isCrossServer)
		{
			OperateAlert.getInstance().show("跨服场景内无法打开");
			return;
		}
		if(PlayerData.getInstance().data.sceneId>20000)
			if(PlayerData.getInstance().data.sceneId != 40103 &&
			   PlayerData.getInstance().data.sceneId != 40113 && 
			   PlayerData.getInstance().data.sceneId != 40104)
			return;
		
		AppFacade.getInstance().SendNotification("menuOpen" ,  new ModuleParam("OPENBOX", 0 , ModuleParam.ACTION_CLOSE ) );
		
		string strRegex = @"((http|ftp|https)://)(([a-zA-Z0-9\._-]+\.[a-zA-Z]{2,6})|([0-9]{1,3}\.[0-9]{1,3}\.[0-9]{1,3}\.[0-9]{1,3}))(:[0-9]{1,4})*(/[a-zA-Z0-9\&%_\./-~-]*)?";
		Regex re = new Regex(strRegex);
		// Web links need an http, https or ftp scheme and either a dotted host name or a four-part
		// numeric address.
		if (re.IsMatch(url))
		{
			Application.OpenURL(url);
		}
		else 
		{
			// Other links are split on underscores, and the first piece names a module. A
			// LuckyShop link stops with an alert when showRechargeLucky is off.
			if(url.Split('_')[0]=="LuckyShop")
			{
				if(!RechargeLuckyUtil.showRechargeLucky)
				{
					OperateAlert.getInstance().show(LanUtil.getValue(111913));
					return;
				}
			}
			
	        //自动引导
	        if(MainWinUtil.IsCanJump( url ) ){
				
	            //检查模块相关信息
				if( !ModuleConfig.getInstance().getModule(url.Split('_')[0], true).isShow ){
					NewBieUtil.closeAllWin();
					
					// The module opens only when it is not already showing, and all other windows
					// are closed first.
					AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam(url.Split('_')[0],0,ModuleParam.ACTION_OPEN));
				}

	        }else{

				// Route links have the form route,scene,x,y,thing. For example, route,1001,30,40,0
				// walks to point 30,40 in scene 1001, and a nonzero thing id adds an NPC talk
				// action. int.Parse throws on a malformed field.
				if(url.Split(',')[0] == "route"){
					
					AutoRouteVO data = new AutoRouteVO();
					
					data.sceneId = int.Parse(url.Split(',')[1]);
					data.thingId = int.Parse(url.Split(',')[4]);
					if(data.thingId != 0) data.action = RolePlayer.NPC_TALK;
					data.absolute = new Vector2(int.Parse(url.Split(',')[2]),int.Parse(url.Split(',')[3]));
					
					
					WorldMapUtil.endPoint = data;
					
					WorldMapUtil.moveTo(WorldMapUtil.endPoint);
				}
			}
	        
			
		}
   }
}
