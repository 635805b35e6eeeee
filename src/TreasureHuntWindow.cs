/*
 * Draws the treasure hunt screen and routes its buttons to draw requests and other modules.
 * OnStart loads the config and builds the UI, which reads its "talk" lines and "edgeItemList"
 * items from that config. It then registers a TreasureHuntMediator with this window. initUI lays
 * out labels, three draw buttons, a brave shop button, key and gold counters, and preview and
 * stock entries, then fills the item grid and the costs from TreasureHuntUtil.msg. Clicks only
 * send AppFacade notifications; after a draw the key and gold counts are re-read 0.1 seconds
 * later. destroy releases buttons, atlas backgrounds and module atlases before base.destroy.
 */
using System.Collections.Generic;
using UnityEngine;
using AssemblyCSharp;

public class TreasureHuntWindow:Window {

	UILabel lblRecord,//抽奖记录
		lblCostOnce,
		lblCostTen,
		lblCostFifty,
		lblBrave,
		lblTips,
		lblOwnKey,
		lblOwnGold,
		lblSendCopper1,
		lblSendCopper10,
		lblSendCopper50,
		lblBraveValue,
		lblTalk;
	CustomInlayButton btnDrawOnce,
		btnDrawTenTimes,
		btnDrawFiftyTimes,
		closeBtn,
		btnBrave;
	UISprite moneyIcon,//铜钱图标
		rightMoneyIcon,//右边铜钱图标
		stockIcon;//库存图标
	UIAtlasSimpleBg previewBtn,preview,tempWareh;
	/// <summary>
	/// Static so the static showNewMark can reach the marker of the window currently built; it is
	/// null before the first initUI.
	/// </summary>
	static UIAtlasSimpleBg newMark;
	UISprite moneyBg1,//铜钱背景
			 moneyBg2;
	UIAtlasSimpleBg key,talkBg;
	SimpleBg allBg;
	/// <summary>
	/// Atlas backgrounds whose Clean is called in destroy; the item grid and the draw buttons add
	/// to it as they are built.
	/// </summary>
	List<UIAtlasSimpleBg> cleanList = new List<UIAtlasSimpleBg>();
	Dictionary<string , object > config;
	/// <summary>
	/// The config must be loaded before initUI, because initUI and initEquips read the "talk" and
	/// "edgeItemList" entries from it.
	/// </summary>
	protected override void OnStart() {
		config = TreasureHuntUtil.getConfig();
		initUI();
		AppFacade.getInstance().RegisterMediator( new TreasureHuntMediator( this ) );
		base.bg.gameObject.SetActive( false );
		moduleName = null;
	}

	protected override void OnLaterStart() {
		base.OnLaterStart();
	}

	private void initUI() {

		this.setSize( 978,510 );
		// The base close button is hidden and replaced by a custom one at the top right that sends
		// the close request through OnCloseClick.
		base.closeBtn.gameObject.SetActive( false );

		closeBtn = UICreate.createCustomInlayButton( content , "close_press" , "close_press" , "close_press" , "" , 956 , -12 , OnCloseClick , "MyUISettings" , true );
		closeBtn.setDepth( 10 );

		if ( allBg == null ) {
			// x = 489 is half of the 978 width set above, so the background is centred.
			allBg = UICreate.createSimpleBg( content , UrlManager.GetImagesPath( "treasureHunt/bg.png" ) , 489 , -h / 2 , 0 , 0 , 0f );
			allBg.depth = -1;
		}

		List<object> talkList = JsonUtil.getMiniObject( config , "talk" ) as List<object>;
		// The talk bubble text is created only when the config lists at least one line; the
		// integer Random.Range excludes its upper bound, so the index stays within the list.
		if ( talkList.Count > 0 ) {
			string str = talkList[UnityEngine.Random.Range( 0 , talkList.Count )].ToString();
			lblTalk = UICreate.createLabel( content , str , 0 , 0 , 100 , 30 );
			lblTalk.overflowMethod = UILabel.Overflow.ShrinkContent;
			lblTalk.SetDimensions( 186 , 62 );
			lblTalk.pivot = UIWidget.Pivot.TopLeft;
			lblTalk.transform.localPosition = new UnityEngine.Vector3( 504 , -50 );
			lblTalk.effectStyle = UILabel.Effect.None;

		}
		lblRecord = UICreate.createLabel( content , "" , 709 , -104 , 100 , 30 );
		lblRecord.name = "lblRecord";
		lblRecord.pivot = UIWidget.Pivot.TopLeft;
		lblRecord.overflowMethod = UILabel.Overflow.ClampContent;
		lblRecord.spacingY = 5;
		lblRecord.SetDimensions( 231 , 277 );
		lblRecord.effectStyle = UILabel.Effect.None;
		lblRecord.depth = 1;
		lblRecord.fontSize = 18;
		// The collider lets the record text receive clicks for chatLinkEvent. Because the pivot is
		// top-left, its centre is offset by half the size, e.g. 231x277 gives (115.5, -138.5).
		BoxCollider bc = lblRecord.gameObject.AddComponent<BoxCollider>();
		bc.size = new UnityEngine.Vector3( lblRecord.width , lblRecord.height );
		bc.center = new UnityEngine.Vector3( (float)lblRecord.width / 2 , (float)lblRecord.height / -2);
		chatLinkEvent obj = lblRecord.gameObject.AddComponent<chatLinkEvent>();
		obj.SetHunt();
		obj.parent = lblRecord.gameObject;
		lblTips = UICreate.createLabel( content , LanUtil.getValue( 112101 ) , 32 , -475 , 100 , 30 );
		lblTips.fontSize = 18;
		lblTips.name = "lblTips";
		lblTips.effectStyle = UILabel.Effect.None;
		lblTips.color = new UnityEngine.Color32( 93 , 64 , 28 , 255 );
		lblTips.depth = 2;

		// All three draw buttons share onDrawClick, which tells them apart by their object names,
		// so these names must match its switch cases.
		btnDrawOnce = UICreate.createCustomInlayButton( content , "btnDrawOnce" , "spButton" , "spButton" , "spButton" , 248 , -417 , onDrawClick , "treasureHunt" , false );
		btnDrawOnce.width = 190;
		btnDrawOnce.height = 60;
		btnDrawOnce.gameObject.AddComponent<ButtonAvailableUtil>();
		btnDrawOnce.depth = 2;
		// The "one" icon sits at x = -65 inside the button and is added to cleanList so destroy
		// cleans it.
		UIAtlasSimpleBg bg = UICreate.createUIAtlasSimpleBg( btnDrawOnce.gameObject , UrlManager.ModuleAtlasPath( "treasureHunt" , "one" , "uiatlas" ) , -65 , 0 , 1 , 1 , 0 );
		bg.depth = 3;
		cleanList.Add( bg );

		btnDrawTenTimes = UICreate.createCustomInlayButton( content , "btnDrawTenTimes" , "spButton" , "spButton" , "spButton" , 456 , -417 , onDrawClick , "treasureHunt" , false );
		btnDrawTenTimes.width = 190;
		btnDrawTenTimes.height = 60;
		btnDrawTenTimes.gameObject.AddComponent<ButtonAvailableUtil>();
		btnDrawTenTimes.setDepth( 1 );
		bg = UICreate.createUIAtlasSimpleBg( btnDrawTenTimes.gameObject , UrlManager.ModuleAtlasPath( "treasureHunt" , "ten" , "uiatlas" ) , -65 , 0 , 1 , 1 , 0 );
		bg.depth = 2;
		cleanList.Add( bg );

		btnDrawFiftyTimes = UICreate.createCustomInlayButton( content , "btnDrawFiftyTimes" , "spButton" , "spButton" , "spButton" , 664 , -417 , onDrawClick , "treasureHunt" , false );
		btnDrawFiftyTimes.width = 190;
		btnDrawFiftyTimes.height = 60;
		btnDrawFiftyTimes.gameObject.AddComponent<ButtonAvailableUtil>();
		btnDrawFiftyTimes.setDepth( 1 );
		bg = UICreate.createUIAtlasSimpleBg( btnDrawFiftyTimes.gameObject , UrlManager.ModuleAtlasPath( "treasureHunt" , "fifty" , "uiatlas" ) , -65 , 0 , 1 , 1 , 0 );
		bg.depth = 2;
		cleanList.Add( bg );

		// The cost labels are right-pivoted at x = 17, so the amount ends just left of the money
		// icon placed at x = 38 on the same button.
		lblCostOnce = UICreate.createLabel( btnDrawOnce.gameObject , "" , 0 , 0 , 100 , 30 );
		lblCostOnce.depth = 3;
		lblCostOnce.name = "lblCostOnce";
		lblCostOnce.effectStyle = UILabel.Effect.None;
		lblCostOnce.pivot = UIWidget.Pivot.Right;
		lblCostOnce.transform.localPosition = new UnityEngine.Vector3( 17 , 11 );
		lblCostOnce.color = new UnityEngine.Color32( 93 , 64 , 28 , 255 );

		lblCostTen = UICreate.createLabel( btnDrawTenTimes.gameObject , "" , 0 , 0 , 100 , 30 );
		lblCostTen.depth = 3;
		lblCostTen.name = "lblCostTenTimes";
		lblCostTen.effectStyle = UILabel.Effect.None;
		lblCostTen.pivot = UIWidget.Pivot.Right;
		lblCostTen.transform.localPosition = new UnityEngine.Vector3( 17 , 11 );
		lblCostTen.color = new UnityEngine.Color32( 93 , 64 , 28 , 255 );

		lblCostFifty = UICreate.createLabel( btnDrawFiftyTimes.gameObject , "" , 0 , 0 , 100 , 30 );
		lblCostFifty.depth = 3;
		lblCostFifty.name = "lblCostFiftyTimes";
		lblCostFifty.effectStyle = UILabel.Effect.None;
		lblCostFifty.pivot = UIWidget.Pivot.Right;
		lblCostFifty.transform.localPosition = new UnityEngine.Vector3( 17 , 11 );
		lblCostFifty.color = new UnityEngine.Color32( 93 , 64 , 28 , 255 );

		// The bonus copper lines sit below each cost and shrink to fit a 140x20 box rather than
		// overflow the button.
		lblSendCopper1 = UICreate.createLabel( btnDrawOnce.gameObject , "" , 0 , 0 , 100 , 30 );
		lblSendCopper1.fontSize = 16;
		lblSendCopper1.pivot = UIWidget.Pivot.Center;
		lblSendCopper1.transform.localPosition = new UnityEngine.Vector3( 20 , -12 );
		lblSendCopper1.alignment = NGUIText.Alignment.Center;
		lblSendCopper1.depth = 3;
		lblSendCopper1.overflowMethod = UILabel.Overflow.ShrinkContent;
		lblSendCopper1.SetDimensions( 140 , 20 );
		lblSendCopper1.effectStyle = UILabel.Effect.None;
		lblSendCopper1.color = new UnityEngine.Color32( 93 , 64 , 28 , 255 );

		lblSendCopper10 = UICreate.createLabel( btnDrawTenTimes.gameObject , "" , 0 , 0 , 100 , 30 );
		lblSendCopper10.fontSize = 16;
		lblSendCopper10.pivot = UIWidget.Pivot.Center;
		lblSendCopper10.transform.localPosition = new UnityEngine.Vector3( 20 , -12 );
		lblSendCopper10.alignment = NGUIText.Alignment.Center;
		lblSendCopper10.depth = 3;
		lblSendCopper10.overflowMethod = UILabel.Overflow.ShrinkContent;
		lblSendCopper10.SetDimensions( 140 , 20 );
		lblSendCopper10.effectStyle = UILabel.Effect.None;
		lblSendCopper10.color = new UnityEngine.Color32( 93 , 64 , 28 , 255 );

		lblSendCopper50 = UICreate.createLabel( btnDrawFiftyTimes.gameObject , "" , 0 , 0 , 100 , 30 );
		lblSendCopper50.fontSize = 16;
		lblSendCopper50.pivot = UIWidget.Pivot.Center;
		lblSendCopper50.transform.localPosition = new UnityEngine.Vector3( 20 , -12 );
		lblSendCopper50.alignment = NGUIText.Alignment.Center;
		lblSendCopper50.depth = 3;
		lblSendCopper50.overflowMethod = UILabel.Overflow.ShrinkContent;
		lblSendCopper50.SetDimensions( 140 , 20 );
		lblSendCopper50.effectStyle = UILabel.Effect.None;
		lblSendCopper50.color = new UnityEngine.Color32( 93 , 64 , 28 , 255 );

		// This button has the same object name as the fifty-draw button, but it uses its own
		// onBraveClick, so the draw switch never receives it.
		btnBrave = UICreate.createCustomInlayButton( content , "btnDrawFiftyTimes" , "courageShop" , "courageShop" , "courageShop" , 864 , -420 , onBraveClick , "treasureHunt" , false );
		btnBrave.gameObject.AddComponent<ButtonAvailableUtil>();
		btnBrave.setDepth( 1 );

		lblBrave = UICreate.createColorLabel( btnBrave.gameObject , LanUtil.getValue( 112102 ) , -14 , 12 , 100 , 30 );
		lblBraveValue = UICreate.createColorLabel( btnBrave.gameObject , LanUtil.getValue( 112103 ) , -14 , -12 , 100 , 30 );
		lblBrave.effectStyle = lblBraveValue.effectStyle = UILabel.Effect.Outline;
		lblBrave.effectColor = lblBraveValue.effectColor = new UnityEngine.Color32( 85 , 17 , 10 , 255 );
		lblBrave.gradientBottom = lblBraveValue.gradientBottom = new UnityEngine.Color32( 236 , 219 , 102 , 255 );

		// Key and gold counts are right-pivoted, so the numbers end just left of the key icon at x
		// = 653 and the money icon at x = 811.
		lblOwnKey = UICreate.createLabel( content , "" , 0 , 0 , 100 , 30 );
		lblOwnKey.name = "lblOwnKey";
		lblOwnKey.pivot = UIWidget.Pivot.Right;
		lblOwnKey.transform.localPosition = new UnityEngine.Vector3( 779 , -472 );
		lblOwnKey.fontSize = 20;
		lblOwnKey.effectStyle = UILabel.Effect.None;

		lblOwnGold = UICreate.createLabel( content , "" , 0 , 0 , 100 , 30 );
		lblOwnGold.name = "lblOwnGold";
		lblOwnGold.pivot = UIWidget.Pivot.Right;
		lblOwnGold.transform.localPosition = new UnityEngine.Vector3( 935 , -472 );
		lblOwnGold.fontSize = 20;
		lblOwnGold.effectStyle = UILabel.Effect.None;

		// The field is reassigned four times, so only the last icon stays referenced; the others
		// live on as children of their buttons or of content.
		moneyIcon = UICreate.createMoneyIcon( btnDrawTenTimes.gameObject , 3 , 38f , 14f );
		moneyIcon.depth = 3;
		moneyIcon.name = "moneyIcon1";
		moneyIcon = UICreate.createMoneyIcon( btnDrawFiftyTimes.gameObject , 3 , 38f , 14f );
		moneyIcon.depth = 3;
		moneyIcon.name = "moneyIcon2";
		moneyIcon = UICreate.createMoneyIcon( btnDrawOnce.gameObject , 3 , 38f , 14f );
		moneyIcon.depth = 3;
		moneyIcon.name = "moneyIcon3";
		moneyIcon = UICreate.createMoneyIcon( content.gameObject , 3 , 811 , -472 );
		moneyIcon.depth = 3;
		moneyIcon.name = "moneyIcon4";

		key = UICreate.createUIAtlasSimpleBg( content , UrlManager.ModuleAtlasPath( "treasureHunt" , "mini_key" , "uiatlas" ) , 653 , -472f , 1 , 1 , 0f );
		key.depth = 1;

		previewBtn = UICreate.createUIAtlasSimpleBg( imageContain , UrlManager.ModuleAtlasPath( "treasureHunt" , "sButton" , "uiatlas" ) , 296 , -110 , 58 , 30 , 0 );
		previewBtn.depth = 2;
		preview = UICreate.createUIAtlasSimpleBg( previewBtn.gameObject , UrlManager.ModuleAtlasPath( "treasureHunt" , "more" , "uiatlas" ) , 0 , 0 , 1 , 1 , 0 );
		preview.depth = 3;
		// The preview image has no collider of its own, so a 71x37 box makes it clickable and
		// opens the preview module.
		BoxCollider box = previewBtn.gameObject.AddComponent<BoxCollider>();
		box.size = new UnityEngine.Vector3( 71 , 37 );
		UIEventListener.Get( box.gameObject ).onClick = ( UnityEngine.GameObject go ) => {
			AppFacade.getInstance().SendNotification( "menuOpen" , new ModuleParam( "TreasureHuntPreview" , 0 , ModuleParam.ACTION_AUTO ) );
		};

		tempWareh = UICreate.createUIAtlasSimpleBg( imageContain , UrlManager.ModuleAtlasPath( "treasureHunt" , "getReward" , "uiatlas" ) , 88 , -468 , 1 , 1 , 0f );
		tempWareh.depth = 2;
		tempWareh.gameObject.AddComponent<UIButtonScale>();
		// The new-item marker starts hidden and is shown only when the tips table has an entry for
		// this key with a non-zero value.
		newMark = UICreate.createUIAtlasSimpleBg( tempWareh.gameObject , UrlManager.ModuleAtlasPath( "treasureHunt" , "tip" , "uiatlas" ) , 20 , 10 , 1 , 1 , 0f );
		newMark.gameObject.SetActive( false );
		newMark.depth = 3;
		if ( TipsIconVo.tipsStatue.ContainsKey( 1075 ) )
			showNewMark( TipsIconVo.tipsStatue[1075] == 0 ? false : true );
		// Clicking the stock image opens the stock module; UIButtonScale gives it the press
		// feedback.
		box = tempWareh.gameObject.AddComponent<BoxCollider>();
		box.size = new UnityEngine.Vector3( 85 , 80 );
		UIEventListener.Get( box.gameObject ).onClick = ( UnityEngine.GameObject go ) => {
			AppFacade.getInstance().SendNotification( "menuOpen" , new ModuleParam( "TreasureHuntStock" , 0 , ModuleParam.ACTION_AUTO ) );
		};

		moneyBg1 = UICreate.createUISprite( imageContain , "defaultBaseboard14" , 710 , -522 );
		moneyBg1.SetDimensions( 150 , 30 );

		moneyBg2 = UICreate.createUISprite( imageContain , "defaultBaseboard14" , 866 , -522 );
		moneyBg2.SetDimensions( 150 , 30 );

		// Both run after every label and button above exists, because setData writes into those
		// labels.
		initEquips();
		setData();
	}

	/// <summary>
	/// Lays the edge items in three columns: x = 121 + 94*(i%3) and y = -151 - 90*(i/3), e.g. i = 4
	/// lands at (215, -241), all shifted by the parent's (-30, 14). Each item is shown as bound,
	/// and its grid background joins cleanList.
	/// </summary>
	void initEquips() {
		List<object> list = JsonUtil.getMiniObject( config , "edgeItemList" ) as List<object>;
		UnityEngine.GameObject parent = UICreate.createGameObject( content , 0 , 0 , 0 );
		parent.name = "edgeitems";
		parent.transform.localPosition = new UnityEngine.Vector3( -30 , 14 , 0 );
		for ( int i = 0; i < list.Count; i++ ) {
			ToolImage itemImage = UICreate.create<ToolImage>( parent );
			itemImage.showBind = true;
			// The "D2" format pads the index, giving names such as itemImage04.
			itemImage.name = "itemImage" + i.ToString( "D2" );
			itemImage.setSize( PackUtil.packImageWidth , PackUtil.packImageHeight );
			itemImage.setLocation( 121 + 94 * ( i % 3 ) , -151 - 90 * ( i / 3 ) , 0 );
			itemImage.ShowSingleGrid = false;
			itemImage.showItemCount = false;
			itemImage.cellType = CellType.Cell_Prop;
			itemImage.setPackImageDepth( 2 );
			ToolVO vo = MoreUtil.getVoById( list[i].ToString() );
			vo.bind = ToolUtil.BINDED;
			itemImage.Value = vo;
			UIAtlasSimpleBg bg = UICreate.createUIAtlasSimpleBg( itemImage.gameObject , UrlManager.ModuleAtlasPath( "treasure" , "small_grid" , "uiatlas" ) , 0 , 0 , 1 , 1 , 0f );
			bg.depth = 1;
			cleanList.Add( bg );
		}
	}

	void onDrawClick( UnityEngine.GameObject go ) {
		// Invoke finds setMoneyLabel by its name string, so renaming that method silently stops
		// the refresh. The 0.1 second delay lets the counts be re-read after the draw request is
		// sent.
		ChestOpenWindow.inwindow = true;
		Invoke( "setMoneyLabel" , 0.1f );
		// Names that match no case send nothing.
		switch ( go.name ) {
			case "btnDrawOnce":
				AppFacade.getInstance().SendNotification( "sDrawHuntOnce" );
				break;
			case "btnDrawTenTimes":
				AppFacade.getInstance().SendNotification( "sDrawHuntTen" );
				break;
			case "btnDrawFiftyTimes":
				AppFacade.getInstance().SendNotification( "sDrawHuntFifty" );
				break;
		}
	}

	void onBraveClick( UnityEngine.GameObject go ) {
		AppFacade.getInstance().SendNotification( "menuOpen" , new ModuleParam( "BraveShop" , 0 , ModuleParam.ACTION_AUTO ) );
	}

	void OnCloseClick( UnityEngine.GameObject go ) {
		// Closing goes through the same menuOpen notification with ACTION_CLOSE, not by destroying
		// the window directly.
		AppFacade.getInstance().SendNotification( "menuOpen" , new ModuleParam( "TreasureHunt" , 0 , ModuleParam.ACTION_CLOSE ) );
	}

	void setMoneyLabel() {
		// The key count is the pack entry for that fixed item id; the gold is read from the
		// player's money data.
		lblOwnKey.text = PackListUtil.getInstance().getDragInfoVO( "204000005" ).counts.ToString();
		lblOwnGold.text = PlayerData.getInstance().data.moneyData.gold.ToString();
	}

	//设置界面数据
	internal void setData() {
		Proto.Proto51403501 msg = TreasureHuntUtil.msg;
		lblCostOnce.text = msg.cost_one[0].ToString();
		//铜钱
		lblCostTen.text = msg.cost_ten[0].ToString();
		lblCostFifty.text = msg.cost_fifty[0].ToString();

		lblSendCopper1.text = string.Format( LanUtil.getValue( 110079 ) , msg.cost_one[1] );//设置赠送铜钱数值
		lblSendCopper10.text = string.Format( LanUtil.getValue( 110079 ) , msg.cost_ten[1] );
		lblSendCopper50.text = string.Format( LanUtil.getValue( 110079 ) , msg.cost_fifty[1] );

		//设置界面数据
		lblBraveValue.text = LanUtil.getValue( 112103 ) + msg.brave_value;
		setMoneyLabel();
	}

	//抽奖记录
	public void setRecord( List<Proto.ProtoDivineRecord> list ) {
		lblRecord.text = "";
		string str = "";
		// Reverse works in place, so the caller's list order changes too. The record index i
		// passed below counts in the reversed order.
		list.Reverse();
		for ( int i = 0; i < list.Count; i++ ) {
			string title = TreasureHuntUtil.record( list[i] , i );
			// Each pass joins the text built so far with the next entry through
			// LanUtil.StringProfile, so entries stay in the reversed order.
			str = LanUtil.StringProfile( new string[] {
				str,
				title
				} );
		}
		lblRecord.text = str;
	}

	/// <summary>
	/// Only the ten- and fifty-draw buttons are disposed here. The remaining atlas backgrounds join
	/// cleanList, and the null check skips any that were never created.
	/// </summary>
	public override void destroy() {
		if ( btnDrawFiftyTimes != null ) {
			btnDrawFiftyTimes.dispose();
			btnDrawFiftyTimes = null;
		}
		if ( btnDrawTenTimes != null ) {
			btnDrawTenTimes.dispose();
			btnDrawTenTimes = null;
		}
		if ( allBg != null ) {
			allBg.Unload();
			allBg = null;
		}
		cleanList.Add( key );
		cleanList.Add( previewBtn );
		cleanList.Add( preview );
		cleanList.Add( tempWareh );
		cleanList.Add( newMark );
		cleanList.Add( talkBg );
		for ( int i = 0; i < cleanList.Count; i++ ) {
			if ( cleanList[i] != null )
				cleanList[i].Clean();
		}
		cleanList.Clear();
		// Cleared here because onDrawClick sets it on every draw.
		ChestOpenWindow.inwindow = false;
		LoadManager.getInstance().removeResource( UrlManager.ModelPath( "treasureHunt" , "uiatlas" ) );
		LoadManager.getInstance().removeResource( UrlManager.ModelPath( "treasure" , "uiatlas" ) );
		LoadManager.getInstance().removeResource( UrlManager.ModelPath( "firstCharge" , "uiatlas" ) );
		AppFacade.getInstance().RemoveMediator( "TreasureMediator" );
		AppFacade.getInstance().SendNotification( "sCloseTreasure" );
		// The base teardown runs last, after all of this window's resources and the mediator are
		// released.
		base.destroy();
	}

	public static void showNewMark( bool show ) {
		// When no window has been built yet, the call does nothing.
		if ( newMark != null )
			newMark.gameObject.SetActive( show );
	}
}
