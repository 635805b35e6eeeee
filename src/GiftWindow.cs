/*
 * Builds the item detail panel's widgets in Start and then fills them from a ToolVO passed to
 * setDatas. If setDatas runs before the widgets exist, it keeps the data and the owning
 * ItemDetailWindow, and initComponet replays the call once it finishes. Layout grows downward from
 * containMAXHeight: the description is placed there, its printed height is subtracted, and the
 * owning window is then told the new background size and given a new depth. getHeight reports the
 * final height as a positive number.
 */
using UnityEngine;
public class GiftWindow:BasePanel {

    /// <summary>
    /// Set only at the end of initComponet; setDatas defers its work while this is false.
    /// </summary>
    public bool isCreate = false;
	
    /// <summary>
    /// Marks that setDatas arrived before the widgets were built, so initComponet must replay it
    /// with tempData and flawin.
    /// </summary>
    private bool isWaiting = false;

    //底
    private UISprite bgSprite;
    //名字背景条
    private UISprite nameBg;
    //道具名
    private UILabel itemNameText;
    //等级
    private UILabel itemLvlText;
    //功能说明
    private UILabel itemDesText;
    //属性描述
    private UILabel itemAttributeText;
    //是否绑定
    private UILabel itemBindText;
	//道具图标
    private ToolImage itemImage;
    //列表选择道具说明
    private UILabel itemlistDes;

    //横线1
    private UISprite separatorSprite1;

	private int thisID;
	
	private GameObject go;
	
	/// <summary>
	/// Owning window, held only from setDatas until the layout is sized, then cleared.
	/// </summary>
	private	ItemDetailWindow flawin;
	
	
    // Use this for initialization
    void Start() {
        initComponet();
    }
	
	/// <summary>
	/// Negative y where the next content block starts; -140 sits just below the separator line at
	/// -135.
	/// </summary>
	public int containMAXHeight= -140;
	
	
	public void initComponet()
	{
		
		//名字背景条
        nameBg = UICreate.createUISprite(this.gameObject, "titleBg8", 179, -30, null, null);
        nameBg.SetDimensions(300, 30);
        nameBg.name = "nameBg";
        nameBg.depth=0;
		
		//底
        bgSprite = UICreate.createUISprite(this.gameObject, "defaultBaseboard10", 0, 0, null, null);
        bgSprite.pivot = UIWidget.Pivot.TopLeft;
        bgSprite.transform.localPosition = new UnityEngine.Vector3(15, -48);
        bgSprite.name = "bg";
        bgSprite.depth=0;

		//名字
        itemNameText = UICreate.createLabel(this.gameObject, "", 0, 0, 100, 30);
        itemNameText.alignment = NGUIText.Alignment.Center;
        itemNameText.pivot = UIWidget.Pivot.Center;
        itemNameText.transform.localPosition = new UnityEngine.Vector3(175, -30, 0);
        itemNameText.name = "itemNameText";
        itemNameText.depth = 1;

		//道具图标
        go = UICreate.createGameObject(this.gameObject,0,0,0);
        itemImage = go.AddComponent<ToolImage>();
		itemImage.setSize(PackUtil.packImageWidth,PackUtil.packImageHeight);
        itemImage.setLocation(65, -90, 0);
        go.name = "itemImage";
        itemImage.setPackImageDepth(2);
        itemImage.showItemCount = false;
        itemImage.enable = false;

		//横线1
        separatorSprite1 = UICreate.createUISprite(this.gameObject, "cutoffRule2", 0, 0, null, null);
        separatorSprite1.name = "separatorSprite1";
        separatorSprite1.transform.localPosition = new UnityEngine.Vector3(175, -135, 0);
        separatorSprite1.SetDimensions(300, 3);

		//等级
		itemLvlText = UICreate.createLabel(this.gameObject, "", 0, 0, 100, 30);
		itemLvlText.transform.localPosition = new UnityEngine.Vector3(115,-92,0);
		itemLvlText.name = "itemLvlText";
		itemLvlText.depth = 2;
		

		//功能说明
        itemDesText = UICreate.createNormalLabel(this.gameObject, "", 0, 0, 100, 30);
        itemDesText.overflowMethod = UILabel.Overflow.ResizeHeight;
        itemDesText.pivot = UIWidget.Pivot.TopLeft;
        itemDesText.name = "itemDesText";
        itemDesText.SetDimensions(300, 20);
        itemDesText.spacingY = 4;
		
        //属性描述
        itemAttributeText = UICreate.createNormalLabel(this.gameObject, "", 0, 0, 100, 30);
        itemAttributeText.overflowMethod = UILabel.Overflow.ResizeHeight;
        itemAttributeText.pivot = UIWidget.Pivot.TopLeft;
        itemAttributeText.name = "itemAttributeText";
        itemAttributeText.SetDimensions(300, 20);
        itemAttributeText.spacingY = 4;
		
		
		//是否绑定
        itemBindText = UICreate.createLabel(this.gameObject, "", 22, -170, 100, 30);
        itemBindText.name = "itemBindText";
		
		//列表选择（道具列表）道具使用说明
        itemlistDes = UICreate.createNormalLabel(this.gameObject, LanUtil.getValue(105500), 0, 0, 100, 30);
        itemlistDes.pivot = UIWidget.Pivot.TopLeft;
        itemlistDes.name = "itemlistDes";
        itemlistDes.spacingY = 7;
        itemlistDes.overflowMethod = UILabel.Overflow.ResizeHeight;
        itemlistDes.SetDimensions(300, 20);
        itemlistDes.color = Color.white;
			
		// Everything setDatas touches exists from here on, so a deferred call can now be replayed.
		isCreate = true;
		
		if( isWaiting )
		{
			isWaiting = false;
			setDatas( tempData , flawin );
		}

	}
	/// <summary>
	/// Holds the pending item while the widgets are not yet built; cleared once the item is
	/// applied.
	/// </summary>
	private ToolVO tempData = null;
	public void setDatas( ToolVO data , ItemDetailWindow fw )
	{
		// A null item leaves the panel unchanged and does not record a pending call.
		if( data == null )	return ;
		tempData = data;
		flawin = fw;
		if( !isCreate )
		{
			isWaiting = true;
			return ;
		}
		//设置道具图片
		itemImage.Value = data;
		tempData = null;
		//设置道具名
		itemNameText.text = ToolUtil.getPromptWinItemNameColor(data);


		//属性
		itemLvlText.text = "[52360b]"+LanUtil.getValue("100546")+data.use_lvl;
		// Large levels are split into two parts for the localized template, e.g. 2035 becomes 2
		// and 35.
		if( data.use_lvl > 1000 )
			itemLvlText.text = "[52360b]" + LanUtil.getValue("100546") + string.Format( LanUtil.getValue(107538) , data.use_lvl / 1000 , data.use_lvl % 1000 );

		//功能描述
		if( data is KeepsakeVO )
		{
			// Keepsake items show one fixed localized text instead of their own description.
			itemDesText.text = LanUtil.getValue(110459);
		}
		else{
			//获取道具色值接口
			itemDesText.text = ( data.des ?? "" ).Replace( "00ff00" , "2a8911" );
			itemDesText.gameObject.AddComponent<HreflLabel>();
		}
		itemDesText.transform.localPosition = new Vector3(  30  , containMAXHeight  , 0) ;
		
			
			
		// E.g. a printed height of 56 moves the cursor from -140 to -140 - 56 - 10 = -206.
		containMAXHeight -= (int)itemDesText.printedSize.y + 10;
			
			
		
		//调整背景大小
		flawin.setBGsize( System.Math.Abs( containMAXHeight ) );
		flawin.setDepth( PopupUtil.getNewDepth());
		// The background starts at y = -48, so its height is the content height less 50, e.g. 206
		// - 50 = 156.
		bgSprite.SetDimensions(  fw.w-30 , System.Math.Abs( containMAXHeight ) - 50);
		flawin = null;

	}


	public override int getHeight()
	{
		return System.Math.Abs( containMAXHeight );
	}

	
}
