/*
 * Shows a ranking of lucky-prize results in a singleton popup panel. getInstance creates the panel
 * under the window UI root with its own UIPanel. Unity's Start then runs initUI, which lays out
 * the backgrounds, headers, a scrolling list of RechargeLuckyRankCellItem rows and a close button,
 * and sends the "sLuckyPrizeInfo" request as its last step. showWindow later fills the list from a
 * Hashtable, and dispose tears the panel down.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Proto;

namespace AssemblyCSharp
{
	public class RechargeLuckyRankPanel : BasePanel
	{
		private static RechargeLuckyRankPanel instance;
		private UILabel title;
		private UILabel nameLabel;
		private UILabel countLabel;
		private UILabel killLabel;
		private DragList dragList;
		private UISprite bg;
		private UISprite titlebg;
		private UISprite allbg;
		private UISprite titledownbg;
		private UILabel titlelabel;
		private UISprite alldownbg;
		private Button btnClose;
		
		public static RechargeLuckyRankPanel getInstance ()
		{
			// The panel is built only on first use, and its added UIPanel gets a depth one above
			// the value from PopupUtil.getNewDepth(); later calls return the same panel.
			if (instance == null) {
				instance = UICreate.create<RechargeLuckyRankPanel> (DataUtils.getWindowUIGo);
				instance.name = "RechargeLuckyRankPanel";
				instance.gameObject.AddComponent<UIPanel>().depth = PopupUtil.getNewDepth()+1;	
			}
			return instance;
		}
		
		private void Start ()
		{
			initUI();
		}
		
		protected void initUI(){
			bg = UICreate.createUISprite (gameObject, "cellbg1", 0, 0);
			bg.SetDimensions (460, 474);
			
			titlebg = UICreate.createUISprite (gameObject, "titleBg8", 0, 206);
			titlebg.SetDimensions (255, 38);
			titlebg.depth = 2;
			
			allbg = UICreate.createUISprite (gameObject, "titleBg1", 0, 162);
			allbg.SetDimensions (430, 34);
			allbg.depth = 2;
			
			titledownbg = UICreate.createUISprite (gameObject, "defaultBaseboard10", 0, -21);
			titledownbg.SetDimensions (432, 402);
			titledownbg.depth = 1;
			
			alldownbg = UICreate.createUISprite (gameObject, "defaultBaseboard6", 0, -35);
			alldownbg.SetDimensions (411, 341);
			alldownbg.depth = 1;
			
			// The null checks keep the labels and the list from being built twice if initUI runs
			// again; the sprites and the close button have no such guard and are recreated each
			// time.
			if (title == null) {
				title = UICreate.createLabel (gameObject, LanUtil.getValue (111909), -48, 205,100,30,20);
				title.effectStyle = UILabel.Effect.None;
				title.fontSize = 24;
				title.depth = 5;
			}
			
			if (nameLabel == null) {
				nameLabel = UICreate.createLabel(gameObject, LanUtil.getValue("111910"), -188, 160,100,30,20);
				nameLabel.effectStyle = UILabel.Effect.None;
				nameLabel.depth = 5;
			}
			
			if (countLabel == null) {
				countLabel = UICreate.createLabel(gameObject, LanUtil.getValue("111911"), 108, 160,100,30,20);
				countLabel.effectStyle = UILabel.Effect.None;
				countLabel.depth = 5;
			}
			
			if (dragList == null) {
				dragList = new DragList (gameObject, new Vector4(0, -170.0f, 418, 336), DragList.Horizontal, "dragList");
				dragList.setCell <RechargeLuckyRankCellItem> (37, 418, 1, 1, 0 ,-18);
				dragList.setLocation (0, 132, -1);
				dragList.depth = PopupUtil.getNewDepth() + 2;
				dragList.refresh();
			}
			btnClose = UICreate.createButton (gameObject, "", 226, 235, 125, 60,24);
			btnClose.gameObject.name = "closeButton";
			btnClose.setSize (73, 72);
			btnClose.isClickSound = false;
			btnClose.styleName = "closeButton";
			btnClose.setDepth (2);
			UIEventListener lis = UIEventListener.Get (btnClose.gameObject);
			lis.onClick = delegate(UnityEngine.GameObject go) {
					this.dispose();
			};
			
			// The request is sent only after dragList exists, so a reply passed to showWindow
			// finds the list ready.
			AppFacade.getInstance().SendNotification("sLuckyPrizeInfo");
		}
		
		public void showWindow (object data){
			// Expects a Hashtable whose "list" entry is a List<object>. A non-Hashtable argument
			// leaves table null and the lookup throws, and a list of another type fails the cast.
			Hashtable table = data as Hashtable;
			dragList.setListData((List<object>)table["list"]);
		}
		
		/// <summary>
		/// The GameObject is destroyed before the base dispose runs.
		/// </summary>
		public override void dispose(){
			if(this != null){
				GameObject.Destroy (this.gameObject);
			}
			base.dispose();
		}
	}
}
