/*
 * List cell that shows one FactionShopListVO. createChildren builds the plate, the item icon and
 * three labels. setData fills them and stores the item in the shared
 * FactionShopUtil.shopWindowData, keyed by id. It then sends "initFactionShopItem" with the id;
 * updateLeftCount takes the returned remaining count, shows it and writes it back into the stored
 * item. isThisId lets callers find the cell that shows a given id.
 */
using UnityEngine;
using AssemblyCSharp;
using System;
using System.Collections;

public class FactionShopListItem : AssemblyCSharp.DragListCell
{
	private ToolImage itemImage;
	private UILabel itemNameText;
	private UILabel materialText;
	private UILabel leftCountText;
	private Button exchangeBtn;
	private ToolVO toolData;
	private FactionShopListVO itemData;
	private UISprite bgImage;
	protected override void createChildren()
	{
		this.onClick = onAllClick; 
		base.createChildren();
		
		bgImage = UICreate.createUISprite(gameObject, "bottomplate", 68, -35);
		bgImage.SetDimensions(230,124);
		// Negative depth keeps the plate behind the icon and labels, which each take the next
		// depth above.
		bgImage.depth = -1;
		
		GameObject imgobj = new GameObject();
		this.itemImage=imgobj.AddComponent<ToolImage>();
		imgobj.name="itemImage";
		imgobj.layer = gameObject.layer;
		imgobj.transform.parent = gameObject.transform;
		itemImage.setSize(PackUtil.packImageWidth,PackUtil.packImageHeight);
		itemImage.setLocation(8,-48,0);
		// UIDragPanelContents lets a drag that starts on the icon scroll the list panel.
		imgobj.AddComponent<UIDragPanelContents>();
		itemImage.setDepth(NGUITools.CalculateNextDepth(gameObject));
		
        leftCountText = UICreate.createBlackLabel(this.gameObject, "", 50, -65, 100, 30);
		leftCountText.name = "leftCountText";
		leftCountText.depth=NGUITools.CalculateNextDepth(gameObject);
		leftCountText.fontSize = 18;
		leftCountText.color = new Color(1, 1, 1, 1);
		
		materialText = UICreate.createBlackLabel(this.gameObject, "", 51, -28, 100, 30);
		materialText.name = "materialText";
		materialText.multiLine=true;
		materialText.transform.localPosition=new Vector3(50,-28,0);
		materialText.depth = NGUITools.CalculateNextDepth(gameObject);
		materialText.fontSize = 18;
		materialText.color = new Color(1, 1, 1, 1);
		
		itemNameText = UICreate.createBlackLabel(this.gameObject, "", 40, 0, 100, 30);
		itemNameText.name = "itemNameText";
		itemNameText.color = new Color(1, 1, 1, 1);
		itemNameText.depth=NGUITools.CalculateNextDepth(gameObject);
		
	}
	
	void onAllClick(GameObject gameObject)
	{
	}

	protected override void setData(System.Object v)
	{
		itemData = v as FactionShopListVO;
		
		itemImage.cellType = 10;
		itemImage.showItemCount = false;
	
		// The icon's data is built from the item id; bind is copied from the shop item, and the
		// count shown comes from contribution rather than stock.
		toolData = MoreUtil.PackVo(itemData.id);

		toolData.bind = itemData.bind;
		
		// Shows how many the player can afford with current contribution, at least 1; a donateCost
		// of 0 also shows 1.
		if(itemData.donateCost > 0 && FactionShopWindow.instance.currentContri/itemData.donateCost > 0)
		toolData.counts = FactionShopWindow.instance.currentContri/itemData.donateCost;
		else toolData.counts = 1;

		itemImage.Value=toolData;
		itemNameText.text = toolData.name;
		
		// The shared dictionary is created on first use. Assigning by key means a later item with
		// the same id replaces the earlier entry instead of throwing.
		if (AssemblyCSharp.FactionShopUtil.shopWindowData == null) {
			AssemblyCSharp.FactionShopUtil.shopWindowData = new System.Collections.Generic.Dictionary<string, FactionShopListVO>();
		}
		
		if (AssemblyCSharp.FactionShopUtil.shopWindowData.ContainsKey(itemData.id)) {
			AssemblyCSharp.FactionShopUtil.shopWindowData[itemData.id] = itemData;
		}else {
			AssemblyCSharp.FactionShopUtil.shopWindowData.Add(itemData.id, itemData);
		}
		
		materialText.text = "";
		// Type 4 shows a label followed by donateCost. Type 5 lists every materialArr entry, each
		// an ArrayList of [tool id, count], as "name x count", one per line. Any other type shows
		// price followed by MONEY_TYPE_ARR indexed by materialType.
		if(itemData.materialType == 4)//联盟资金
		{
			materialText.text = LanUtil.getValue(100662) + itemData.donateCost;
		}else if(itemData.materialType == 5){//攻城器材
			for(int i=0;i<itemData.materialArr.Count;i++){
				materialText.text += MoreUtil.PackVo((itemData.materialArr[i] as ArrayList)[0].ToString()).name+"x"+(itemData.materialArr[i] as ArrayList)[1].ToString();
				if(i<itemData.materialArr.Count-1) materialText.text += "\n";
			}			
		}else{
			materialText.text = itemData.price + MoneyConfig.MONEY_TYPE_ARR[itemData.materialType];
		}
		
		//刷新拥有数量
		AssemblyCSharp.AppFacade.getInstance().SendNotification("initFactionShopItem",itemData.id);
	}
	

	/// <summary>
	/// Writes the count into itemData.times and stores the item again, so the shared dictionary
	/// holds the new limit. This needs setData to have run first, because both itemData and the
	/// dictionary come from there.
	/// </summary>
	public void updateLeftCount(int count)
	{
		leftCountText.text = LanUtil.getValue(100655) + count;
		itemData.times = count;
		
		if (AssemblyCSharp.FactionShopUtil.shopWindowData.ContainsKey(itemData.id)) {
			AssemblyCSharp.FactionShopUtil.shopWindowData[itemData.id] = itemData;
		}else {
			AssemblyCSharp.FactionShopUtil.shopWindowData.Add(itemData.id, itemData);
		}

	}
	
	/// <summary>
	/// Returns false until setData has given the cell an item.
	/// </summary>
	public bool isThisId(string id)
	{
		if (itemData != null)
        {
            return itemData.id == id;
        }
		return false;
	}
	
	/// <summary>
    /// 购买按钮点击
    /// </summary>
    /// <param name="gameObject"></param>
    void onExchangeClick(GameObject gameObject)
	{
		// Hands the item id to FactionShopUtil.onItemClick.
		AssemblyCSharp.FactionShopUtil.onItemClick(itemData.id);
	}
    
    public override void clean()
    {
		
	}
	

}
