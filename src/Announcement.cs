/*
 * Shows one announcement. OnStart builds the widgets and asks for the announcement through a
 * notification, and setData later fills in the title, body lines, reward icons and reward button
 * from the returned Hashtable. The body label sits in its own soft-clipped, vertically draggable
 * panel, and setData resizes its collider to the printed text so long bodies can be scrolled.
 * Claiming a reward only sends a notification, and setButtonState lets the caller disable the
 * button afterwards.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using AssemblyCSharp;

public class Announcement : BasePanel
{
	private static string TXT_REWARD = LanUtil.getValue(101181);

	private UILabel panelTitle;
	private UIPanel PerPanel;
	private UISprite itemBg;
	private UILabel titleLabel;
	private UILabel contentLabel;
	private Hashtable data;
	private UISprite Bg;
	private UISprite titleBg;
	private BoxCollider bc;
	Button rewardButton;

	private List<LockImage> rewardList;

	/// <summary>
	/// setData writes into titleLabel, contentLabel, bc and rewardButton, so InitUI must create
	/// them before any data can arrive.
	/// </summary>
	protected override void OnStart()
	{
		rewardList = new List<LockImage> ();
		data = new Hashtable();
		transform.localPosition = new Vector3(0, 15, 0.0f);
		InitUI();

		//向后台订阅获取公告的信息
		AppFacade.getInstance().SendNotification( "sGetAnnouncement" );
	}


	void InitUI() {
		PerPanel = gameObject.AddComponent<UIPanel>();
		PerPanel.depth = depth;

		GameObject content = new GameObject("Items");
		content.transform.parent = PerPanel.transform;
		content.transform.localPosition = new Vector3(0.0f, 0, -0.2f);
		content.transform.localScale = Vector3.one;

		Bg = UICreate.createUISprite(content.gameObject, "defaultBaseboard10", 0 + 572, -295, null, null);
		Bg.SetDimensions(791, 474);
		Bg.depth = 0;
		Bg.name = "announceBg";

		panelTitle = UICreate.createLabel(content, LanUtil.getValue(107142), 14 + 512, -84, 100, 30, 20);
		panelTitle.name = "PanelTitle";
		panelTitle.depth = 2;
		panelTitle.color = Color.white;
		
		titleBg = UICreate.createUISprite(content, "titleBg7", 0 + 572, -84, null, null);
		titleBg.depth = 1;
		titleBg.SetDimensions(392, 30);

		itemBg = UICreate.createUISprite(content, "defaultBaseboard6", 0 + 572, -270, null, null);
		itemBg.SetDimensions(770, 336);
		itemBg.name = "itemBg";
		itemBg.depth = 1;

		titleLabel = UICreate.createLabel(content, "", 0 + 560, -116, 100, 30, 20);
		titleLabel.pivot = UIWidget.Pivot.Center;
		titleLabel.depth = 2;
		titleLabel.name = "TitleLabel";
		
		contentLabel = UICreate.createLabel(content, "", 210, -146, 100, 30, 20);
		contentLabel.pivot = UIWidget.Pivot.TopLeft;
		// ResizeHeight keeps the width at 715 and grows the label downward from its top-left pivot
		// as lines are added, so printedSize.y in setData covers the whole body.
		contentLabel.overflowMethod = UILabel.Overflow.ResizeHeight;
		contentLabel.effectStyle = UILabel.Effect.None;
		contentLabel.SetDimensions( 715, 100 );
		contentLabel.spacingY = 5;
		contentLabel.depth = 2;
		contentLabel.name = "ContentLabel";

		// With its own panel, the soft clip hides text outside the body area. The UIDraggablePanel
		// with scale (0,1,0) scrolls only vertically and stays still when the text already fits.
		UIPanel contentLabelPanel = contentLabel.gameObject.AddComponent<UIPanel>();
		contentLabelPanel.depth = depth+5;
		contentLabelPanel.clipping = UIDrawCall.Clipping.SoftClip;
		contentLabelPanel.baseClipRegion = new Vector4(361,-144,746,302);

		bc = contentLabelPanel.gameObject.AddComponent<BoxCollider>();
		bc.size = new Vector2(565,200);
		bc.center = new Vector2(271,-90);
	
		contentLabel.gameObject.AddComponent<HreflLabel>();

		UIDraggablePanel dragPanel = contentLabelPanel.gameObject.AddComponent<UIDraggablePanel>();
		dragPanel.scale = new Vector3(0, 1, 0);
		dragPanel.disableDragIfFits = true;
		contentLabelPanel.gameObject.AddComponent<UIDragPanelContents>().draggablePanel = dragPanel;
		rewardButton = UICreate.createButton(gameObject, TXT_REWARD, 880, -485, 125, 60, 24);
		rewardButton.onClick = getRewardHandler;
		rewardButton.gameObject.SetActive( false );
	}

	/// <summary>
	/// Expects "title" and "hasReward" entries; "content" (a List&lt;string&gt;) and "goods" (a
	/// List&lt;Proto.ProtoItem&gt;) may be missing. Each content line goes through
	/// LanUtil.StringProfile with "\n" and is appended to the label's current text, which InitUI
	/// leaves empty.
	/// </summary>
	public override void setData(object data) {
		List<string> arr = new List<string>();
		this.data = data as Hashtable;
		arr = this.data["content"] as List<string>;
		titleLabel.text = this.data["title"].ToString();

		if(arr != null && arr.Count > 0) {
			for (int i = 0; i < arr.Count; i++) {
				contentLabel.text += (LanUtil.StringProfile(arr[i],"\n"));
			}
		}

		//更新后台断开后打赏按钮造成遮挡的BUG，需要重置碰撞包围盒
		bc.center = new Vector3(360 , -contentLabel.printedSize.y / 2f , -1);
		bc.size = new Vector3(715,contentLabel.printedSize.y ,0);

		if(this.data["goods"] != null){
			List<Proto.ProtoItem> list = this.data["goods"] as List<Proto.ProtoItem>;
			ToolVO vo = null;

			int len = list.Count;
			for(int i=0; i<len; i++ ){
				Proto.ProtoItem packVo = list[i];
				vo = MoreUtil.PackVo( packVo.id + "");
				vo.index = packVo.index;
				vo.counts = packVo.amount;
				vo.bind = packVo.bind;
				GameObject go = new GameObject();
				LockImage image = go.AddComponent<LockImage>();
				go.name = "iconImage" + i + "_" + i;
				go.layer = gameObject.layer;
				go.transform.parent=gameObject.transform;
				image.needBoxCollider = false;
				image.setSize(PackUtil.packImageWidth, PackUtil.packImageHeight);
				// Icons sit in one row, 82 units apart from x 224, so the third reward (i = 2)
				// lands at x 388.
				image.setLocation( 224 + i * 82 , -488.0f , 0 );
				image.cellType = CellType.Cell_Prop;
				image.Value =vo;
				image.setPackImageDepth(2);
				rewardList.Add(image);
			}
			
		}
		rewardButton.gameObject.SetActive (titleLabel.text != "");

		//hasReward为0时佛了给打赏按钮灰掉
		if( this.data["hasReward"].ToString()  == "0")
		{
			rewardButton.setText( LanUtil.getValue( 101182 ) );
			rewardButton.enable = false;
		}
		//hasReward为1时开始显示出来可以打赏
		else if( this.data["hasReward"].ToString()  == "1")
		{
			rewardButton.setText( LanUtil.getValue( 101181 ) );
			rewardButton.enable = true;
		}
		else
		{
			rewardButton.setText( LanUtil.getValue( 101181 ) );
			rewardButton.enable = false;
		}

	}


	private void getRewardHandler(GameObject go)
	{
		AppFacade.getInstance().SendNotification( "S_GET_ANNOUNCE_REWARD" );
	}

	public void setButtonState()
	{
		if( rewardButton != null )
		{
			rewardButton.setText( LanUtil.getValue( 101181 ) );
			rewardButton.enable = false;
		}
	}


	/// <summary>
	/// Each reward icon is cleaned and its LockImage component destroyed. The list is then dropped
	/// before the base class disposes of the panel.
	/// </summary>
	public override void dispose() {
		if(rewardList != null) {
			int len = rewardList.Count;
			LockImage image;
			for (int i = 0; i < len; i++) {
				image = rewardList[i];
				if(image != null) {
					image.Clean();
					GameObject.Destroy(image);
					image = null;
				}
			}
			rewardList.Clear();
			rewardList = null;
		}
		itemBg = null;
		Bg = null;
		base.dispose();
	}
}
