/*
 * Displays one fashion item as a cell in a draggable list. setData takes a PackUpdateVO, builds a
 * ToolVO carrying a MallItemVO price record, and fills the item image, the name label and a status
 * label chosen by the fashion type. It also lights the cell when the item matches the worn cloth
 * or weapon. createChildren builds the widgets, and clean marks the cell so later setData calls do
 * nothing. Clicking the image opens a detail view, while clicking the rest of the cell toggles a
 * preview through FashionUtil.preViewVo and the static FashionPanel._currentShowFashionVo. Both
 * click handlers read _data and updateVo, so they depend on setData having run.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

namespace AssemblyCSharp
{
public class FashionListItem:DragListCell
{
	UILabel equipNameLabel;
	UILabel timeLabel;
	
	/// <summary>
	/// Set by clean and reset by createChildren; while true, setData returns before touching any
	/// widget.
	/// </summary>
	private bool isClean = false;
	
	private EquipImage equipImage;//装备图片
	
	private ToolVO _data;
	
	/// <summary>
	/// Replaced in createChildren by PackConfig.getConfig(); GetVIPName reads the "&lt;id&gt;.des"
	/// entry from it.
	/// </summary>
	private Dictionary<string,object> objDic = new Dictionary<string, object>();//装备配置
	private UISprite fashionBgImage;

	PackUpdateVO updateVo;//该时装数据格
	
	/// <summary>
	/// Groups of ids read from the "type" entry of the "fashion" config; GetType returns the index
	/// of the group that holds an id.
	/// </summary>
	private List<object> typeConfig;

	/// <summary>
	/// Label texts indexed by GetType's result; delay shows one of them in place of the " "
	/// placeholder.
	/// </summary>
	private string[] typeArray = {LanUtil.getValue(101030),LanUtil.getValue(101032),LanUtil.getValue(101028)};
	private int[] SpecialFashionID = {103021005,103022005,103111005,103112005};
	
	public override void clean()
	{
		isClean = true;
		if(equipImage != null){
			equipImage.Clean();
			equipImage = null;
		}
		base.clean ();
	}
	
	protected override void createChildren ()
	{		
		isClean = false;
		// Assigned before base.createChildren runs, so the base class already holds this handler
		// while it builds the cell.
		onClick = onAllClick;
		base.createChildren ();
		objDic = PackConfig.getConfig();
		typeConfig = JsonUtil.getMiniObject(ConfigManager.getInstance().getMiniJson("fashion"),"type") as List<object>;
		// Every child widget is created only while the background is missing, so calling
		// createChildren again reuses the existing widgets.
		if(fashionBgImage == null)
		{
			fashionBgImage = UICreate.createUISprite(gameObject,"defaultBaseboard6",88,-55,null,null); 
			fashionBgImage.type = UISprite.Type.Sliced;
			fashionBgImage.SetDimensions(170,178);
		    if (equipImage == null)
		    {
		        GameObject go = new GameObject();
		        equipImage = go.AddComponent<EquipImage>();
		        go.name = "equipImage";
		        go.layer = gameObject.layer;
		        go.transform.parent = gameObject.transform;
		        equipImage.setSize(PackUtil.packImageWidth, PackUtil.packImageHeight);
		        equipImage.setPackImageDepth(2);
		        equipImage.setLocation(85, -50, -1);
		        equipImage.showItemCount = false;
		        equipImage.cellType = 7;
				equipImage.can_click=false;
				// The image has its own click handler that opens item details; the rest of the
				// cell uses onAllClick.
				equipImage.onClick = onItemClick;
		    }
			if (equipNameLabel==null)
			{
				equipNameLabel = UICreate.createLabel(gameObject, "", 0, 0, 100, 30);
				// CalculateNextDepth places the label above the widgets already under this cell,
				// so it draws over the background and image.
				equipNameLabel.depth=NGUITools.CalculateNextDepth(gameObject);
				equipNameLabel.name = "equipNameLabel";
				equipNameLabel.pivot = UIWidget.Pivot.Center;
				equipNameLabel.alignment = NGUIText.Alignment.Center;
				equipNameLabel.effectStyle = UILabel.Effect.Shadow;
				equipNameLabel.transform.localPosition = new Vector3(85,10,0);
			}
			if (timeLabel==null)
			{
				timeLabel = UICreate.createLabel(gameObject, "", 0, 0, 100, 30);
				timeLabel.depth=NGUITools.CalculateNextDepth(gameObject);
				timeLabel.name = "timeLabel";
				timeLabel.fontSize = 18;
				timeLabel.pivot = UIWidget.Pivot.Top;
				timeLabel.alignment = NGUIText.Alignment.Center;
				timeLabel.overflowMethod = UILabel.Overflow.ShrinkContent;
				timeLabel.SetDimensions(150,40);
				timeLabel.effectStyle =  UILabel.Effect.Shadow;
				timeLabel.spacingX = -1;
				timeLabel.transform.localPosition = new Vector3(85,-99,0);
			}
		}
	}
	
	void onBtnClick(GameObject go)
	{
		FashionUtil.tipsVo = _data;
		AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("tipsWindow", 0, ModuleParam.ACTION_AUTO, null));
	}

	bool IsSpecialFashion(string id)
	{
		for(int i = 0; i < SpecialFashionID.Length; i++)
		{
			if(SpecialFashionID[i].ToString() == id)
				return true;
		}
		return false;
	}

	/// <summary>
	/// Compares each config id through ToString so numeric JSON values match string ids. With
	/// typeConfig [[a,b],[c]], id "c" returns 1, and an id in no group returns 2.
	/// </summary>
	int GetType(string id)
	{
		int groupCount = typeConfig.Count;

		int result = 2;
		for(int i = 0; i < groupCount; i++)
		{
			List<object> groupIds = typeConfig[i] as List<object>;
			for(int j = 0; j < groupIds.Count; j++)
			{
				if(groupIds[j].ToString() == id)
					return i;
			}
		}
		return result;
	}

	void onItemClick(GameObject go)
	{
		// Copies price and shop_type from the FashionUtil.fashionDic entry for this id before
		// opening, so the detail view gets those values rather than the ones set in setData.
		_data.mallData.curr_price = FashionUtil.fashionDic[_data.id].equipData.fashionVo.price;
		_data.mallData.shop_type = FashionUtil.fashionDic[_data.id].equipData.fashionVo.shop_type;
		_data.mallData.isFashionPanel = true;
		if(GetType(_data.id) == 0)
		{
			ItemDetailUtil.openDetail(20,_data);
		}
		else if(GetType(_data.id) == 1)
		{
			ItemDetailUtil.openDetail(21,_data);
		}
		else
		{
			// Used only when the id is in neither group 0 nor group 1; the fashion type then picks
			// the detail view.
			switch(updateVo.equipData.fashionVo.type)
			{
				case 6://领土称号
				ItemDetailUtil.openDetail(18, _data);
				break;
				case 4://购买
				case 5://vip
				ItemDetailUtil.openDetail(13, _data);
				break;
				case 2://限时
				FashionUtil.tipsVo = _data;
				ItemDetailUtil.openDetail(16,_data);
				break;
				default:
				ItemDetailUtil.openDetail(9,_data);
				break;
			}
		}
	}

	void onAllClick(GameObject go)
	{
		_data.mallData.curr_price = FashionUtil.fashionDic[_data.id].equipData.fashionVo.price;
		_data.mallData.shop_type = FashionUtil.fashionDic[_data.id].equipData.fashionVo.shop_type;
		_data.mallData.isFashionPanel = true;
		if(FashionPanel._currentShowFashionVo != null)
		{

			// Clicking the item that is already shown undoes its preview, except for types 3 and
			// 6: it clears the highlights, removes its part from preViewVo, asks for it to be
			// taken off and clears the static selection.
			if(FashionPanel._currentShowFashionVo.id == _data.id && updateVo.equipData.fashionVo.type != 3 && updateVo.equipData.fashionVo.type != 6 )
			{
								
				FashionUtil.showLightBg(gameObject,false);
				FashionUtil.showLightBg(gameObject,false);
				FashionUtil.showPinarelloBg(gameObject,false);
				FashionUtil.showPinarelloBg(gameObject,false);
				
				if(FashionUtil.preViewVo.ContainsKey(updateVo.equipData.fashionVo.part))
				{
					FashionUtil.preViewVo.Remove(updateVo.equipData.fashionVo.part);
				}
				AppFacade.getInstance().SendNotification("sDressOffFashion",_data);
				FashionPanel._currentShowFashionVo = null;
				return;
			}
		}
		// Records this item as the preview for its part. The `as` cast stores null when _data is
		// not an EquipVO.
		FashionUtil.preViewVo[updateVo.equipData.fashionVo.part] = _data as EquipVO;
		FashionUtil.showLightBg(gameObject,true);
		FashionUtil.showLightBg(gameObject,true);
		// For types other than 3 and 6, an item already worn as cloth or weapon is only shown. Any
		// other item is sent to be saved and gets the second highlight.
		if(updateVo.equipData.fashionVo.type != 3 && updateVo.equipData.fashionVo.type != 6 )
		{
			EquipVO value ;
			if(PlayerData.getInstance().data.fashionList.TryGetValue(ToolUtil.PART_CLOTH,out value))
			{
				if(value.id == toolVo.id)
				{
					AppFacade.getInstance().SendNotification("showSelectedFashion",_data);
					return;
				}
			}
			if(PlayerData.getInstance().data.fashionList.TryGetValue(ToolUtil.PART_WEAPON,out value))
			{
				if(value.id == toolVo.id)
				{
					AppFacade.getInstance().SendNotification("showSelectedFashion",_data);
					return;
				}
			}
			AppFacade.getInstance().SendNotification("sSaveFashion",toolVo);
			FashionUtil.showPinarelloBg(gameObject,true);
			FashionUtil.showPinarelloBg(gameObject,true);
		}		
		AppFacade.getInstance().SendNotification("showSelectedFashion",_data);

	}

	public ToolVO toolVo
	{
		get{return _data;}
	}
	
	protected override void setData (object v)
	{
		PackUpdateVO answerVo = v as PackUpdateVO;
		// updateVo is assigned before the null and clean check, so a null value still replaces the
		// previous record.
		updateVo = answerVo;
		
		if( answerVo == null  || isClean )
						return;
		// Convert.ToInt32 throws FormatException if the id string is not numeric, here and again
		// for mallData.id.
		AppFacade.getInstance().SendNotification("sGetFashionPrice",System.Convert.ToInt32(updateVo.id));
		MallItemVO mallData = new MallItemVO();
		mallData.id = System.Convert.ToInt32(answerVo.id);
		mallData.curr_price = answerVo.equipData.fashionVo.price;
		mallData.shop_type = answerVo.equipData.fashionVo.shop_type;
		mallData.money_type = 3;//时装屋都是现金
		ToolVO vo = new ToolVO();
		
		// The ToolVO comes from MoreUtil when the fashion's show flag is set, and otherwise is
		// built from the pack update record.
		if(answerVo.equipData.fashionVo.show)
		{
			vo = MoreUtil.getVoById(answerVo.id);
		}
		else
		{
			vo = PackListUtil.getInstance().getVoByPackUpdateVO(answerVo);
		}
		vo.mallData = mallData;
		
		_data = vo;

		EquipVO value ;
		// If this item is the one worn in its own part, the panel is told to select it.
		if(PlayerData.getInstance().data.fashionList.TryGetValue(answerVo.equipData.fashionVo.part,out value))
		{
			if(_data.id == value.id)
			{
				AppFacade.getInstance().SendNotification("setSelectFashionVo",_data);
			}
		}
		
		if(vo is EquipVO)
			(vo as EquipVO).intensifyLevel = 0;
		equipImage.Value = vo;
		
		equipNameLabel.text = ToolUtil.getItemNameWithColor(vo.id);
		switch(answerVo.equipData.fashionVo.type)
		{
			case 3:
				// " " is a placeholder that the delay coroutine replaces with a type label unless
				// the price turns out to be -1.
				timeLabel.text = " ";
				StartCoroutine(delay());
				StartCoroutine(setToGray());
				break;
			case 4:
				timeLabel.color = new Color(1f,0.5f,0.25f,1f);
				timeLabel.text = LanUtil.getValue(101006);//永久
				equipImage.setGray(false);
				break;
			case 2:
				timeLabel.color = new Color(1f,0.5f,0.25f,1f);
				// Remaining time under a minute is shown in raw seconds; for example 45 uses text
				// 101007, while 3600 is formatted by transSeconds3 into text 101008.
				if (answerVo.equipData.fashionVo.serverLeftTime < 60)
				{
					timeLabel.text = string.Format(LanUtil.getValue(101007),answerVo.equipData.fashionVo.serverLeftTime);
				}
				else
				{
					timeLabel.text = string.Format(LanUtil.getValue(101008),TimeTransform.getInstance().transSeconds3(answerVo.equipData.fashionVo.serverLeftTime,false));
				}
				equipImage.setGray(false);
				break;
			case 5:
				timeLabel.color = new Color(1f,0.5f,0.25f,1f);
				timeLabel.text = GetVIPName(_data.id);
				equipImage.setGray(false);
				break;
			case 6:
				timeLabel.text = GetVIPName(_data.id);
				timeLabel.color=Color.gray;
				StartCoroutine(setToGray());
				break;
			default:break;
		}
		EquipVO wornVO ;
		// The cell is lit when this item is the worn cloth or the worn weapon; the first match
		// returns.
		if(PlayerData.getInstance().data.fashionList.TryGetValue(ToolUtil.PART_CLOTH,out wornVO))
		{
			if(vo.id == wornVO.id)
			{
				FashionUtil.showLightBg(gameObject,true);
				FashionUtil.showPinarelloBg(gameObject,true);
				return;
			}
		}
		if(PlayerData.getInstance().data.fashionList.TryGetValue(ToolUtil.PART_WEAPON,out wornVO))
		{
			if(vo.id == wornVO.id)
			{
				FashionUtil.showLightBg(gameObject,true);
				FashionUtil.showPinarelloBg(gameObject,true);
				return;
			}
		}
		
	}

	/// <summary>
	/// Waits up to 30 frames for this id's price in fashionDic. A positive price ends the wait
	/// early, and -1 empties the label. If the label still holds " " afterwards, it shows
	/// typeArray[GetType(id)].
	/// </summary>
	IEnumerator delay()
	{
		for(int i = 0;i < 30;i ++)
		{
			yield return null;
			if(FashionUtil.fashionDic.ContainsKey(updateVo.id))
			{
				if(FashionUtil.fashionDic[updateVo.id].equipData.fashionVo.price > 0)
				{
					break;
				}
				else if(FashionUtil.fashionDic[updateVo.id].equipData.fashionVo.price == -1)
				{
					timeLabel.text = "";
					break;
				}
			}
		}
		if(timeLabel.text == " ")
			timeLabel.text = typeArray[GetType(updateVo.id)];
	}
	
	public IEnumerator setToGray()
	{
		if(equipImage == null)
			yield return null;
		equipImage.setToGray(true);
	}
	
	/// <summary>
	/// Keeps only the first line of the description; "A\nB" gives "A", and text without a newline
	/// is returned whole.
	/// </summary>
	public string GetVIPName(string id)
	{
		string name = JsonUtil.getString(objDic,id + ".des");
		string[] desArr = name.Split('\n');
		if(desArr != null && desArr.Length > 0)
			name = desArr[0];
		return name;
	}
}
}
