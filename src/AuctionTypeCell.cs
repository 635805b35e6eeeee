/*
 * A main category row that expands into sub-category buttons. setData loads the category's name
 * and child list from AuctionWindow.objData. A click toggles selection, and selected() writes the
 * main type, resets subType and sends ClickAuctionMainType with the select flag and child count so
 * AuctionPanel can shift the rows below. It then creates or destroys one AuctionSubItem per child
 * under subParent.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using AssemblyCSharp;

public class AuctionTypeCell : DragListCell
{
	private UIAtlasSimpleBg rootBg;
	private UILabel lblTitle;
	private UISprite signSprite;
	private Dictionary<string,object> objData;
	private List<object> subDataList;
	private List<AuctionSubItem> subItemList;
	private  AuctionSubItem subItem;
	private UIPanel subParent;
	private bool isSelect;
	/// <summary>
	/// The category key; selected() parses it as the main type, and each sub button receives it
	/// too.
	/// </summary>
	private string type;
	
	
	protected override void createChildren()
	{
		
		onClick = OnAllClick;
		
		 base.createChildren();
		 subItemList  =new List<AuctionSubItem>();
	
		rootBg = UICreate.createUIAtlasSimpleBg(gameObject, UrlManager.ModuleAtlasPath("auction","mainType","uiatlas"),0,0,182,47);
		rootBg.setDepth(0);
 		lblTitle = UICreate.createLabel(gameObject,"",-25,-3,70,35, 30);
		lblTitle.depth =1;
		lblTitle.color = new Color32(232,214,157,255);
		lblTitle.effectColor = (new Color32(219,81,23,255));
		lblTitle.effectStyle = UILabel.Effect.Outline;

		signSprite = UICreate.createUISprite(gameObject,"plus",-60,0,null,null);
		signSprite.SetDimensions(35,35);
		signSprite.depth =2;
		// Sub buttons sit 55 below the row in their own panel, which gets a fresh depth.
		subParent = UICreate.createGameObject(gameObject,0,-55,0).AddComponent<UIPanel>();
		subParent.name ="subParent";
		subParent.depth = PopupUtil.getNewDepth();
	}
	
	
	private void OnAllClick (GameObject go)
	{
		// Clicks are ignored until AuctionPanel reports that the category list has laid out.
		if(!AuctionPanel.IsMainDragComplete)return;
		isSelect = !isSelect;
		AuctionPanel.selectMainType = this;
		selected (isSelect);
	}
	
	protected override void setData (object obj)
	{
		base.setData (data);
		type = obj.ToString();
		objData =  JsonUtil.getMiniObject(AuctionWindow.objData, obj.ToString()) as Dictionary<string,object>;
		subDataList = JsonUtil.getMiniObject(objData,"child") as List<object>;
		lblTitle.text = JsonUtil.getString(objData,"name"); 
	}
	
	public override void clean ()
	{
		base.clean ();
		if (rootBg != null)
		{
			rootBg.Clean();
			rootBg = null;
		}
		if(signSprite !=null)
		{
			signSprite = null;
		}
		if(subItem!=null)
		{
			subItem.Clean();
			subItem = null;
		}
		if(subItemList!=null)
		{
			for (int i = 0; i < subItemList.Count; i ++)
			{
				subItemList[i].Clean();
				subItemList[i] =null;
			}

			subItemList.Clear();
			subItemList = null;
		}

		CancelInvoke("SetDefaultType");
	}
	
	public void selected(bool isSelected)
	{
		Hashtable hash = new Hashtable();
		// The select flag is sent as 1 or 0, and count lets the panel work out how far to shift
		// the rows below.
		hash.Add("select",isSelected ? 1 : 0);
		hash.Add("count",subDataList.Count);
		isSelect = isSelected;
		AuctionPanel.mainType = int.Parse(type);
		AuctionPanel.subType = 0;
		AppFacade.getInstance().SendNotification("ClickAuctionMainType",hash);
		if(signSprite) signSprite.spriteName = isSelected? "reduce":"plus";
		if (isSelected)
		{

			CreateSubTypeBtn ();
		}
		else
		{
			// Unselecting destroys every sub button and empties the list; selecting again builds
			// them anew.
			int itemCount =subItemList.Count;
			for(int i=0;i<itemCount;i++)
			{
				subItemList[i].Clean();
				subItemList[i] =null;
			}
			subItemList.Clear();
		}
	}


	private void  CreateSubTypeBtn ()
	{
		int subCount = subDataList.Count;
		for (int i=0; i < subCount; i++)
		{
			// Each button sits 55 below the one before it, so the third one is at -110. The
			// subItem field keeps only the last one created.
			subItem = UICreate.create<AuctionSubItem>(subParent.gameObject,0,-i * 55,0);
			subItem.name = subDataList[i].ToString();
			subItem.SetData(int.Parse(type),subDataList[i]);
			subItemList.Add(subItem);
		}

	}




}
