/*
 * Shows a single flaunted fashion item: initComponet builds the NGUI labels, sprites and item
 * icon, and setDatas fills them from a FlauntVO whose message decodes as Proto10003. If setDatas
 * arrives before Start has built the widgets, it stores the data and window and initComponet
 * replays the call afterwards. Layout runs top-down by subtracting measured heights from the
 * containMAXHeight cursor. Along the way loadModelByID builds a rotating avatar of the item below
 * the stat block. The final cursor value sizes the owning FlauntWindow background and is what
 * getHeight reports.
 */
using AssemblyCSharp;
using Proto;
using System;
using System.Collections.Generic;
using UnityEngine;

public class FlauntFashion : BasePanel
{
	/// <summary>
	/// Set only at the end of initComponet; setDatas checks it to decide whether the widgets exist
	/// yet.
	/// </summary>
	public bool isCreate;
	/// <summary>
	/// Set when setDatas runs before the widgets exist; initComponet clears it and replays setDatas
	/// with the stored thisvo and flawin.
	/// </summary>
	private bool isWaiting;
	
	private UILabel itemNameText;
	private UILabel itemLvlText;
	private UILabel itemDesText;
	private UILabel itemBindText;
	private UILabel itemPriceText;
	private UILabel itemProText;
	private UILabel itemlistDes;
	private ToolImage itemImage;
	private ToolImage tempitemImage;
	private UISprite titleBg;
	private UISprite bg;
	private UISprite moneySprite;
	private UISprite separatorSprite1;
	private UISprite separatorSprite2;
	private UISprite separatorSprite3;
	/// <summary>
	/// Running vertical cursor in local space that grows more negative as widgets are stacked.
	/// setDatas changes it in place, so a second call continues from where the previous layout
	/// ended.
	/// </summary>
	public int containMAXHeight = -143;
	private int thisID;
	private FlauntVO thisvo = null;
	private GameObject go;
	private GameObject petModel;
	List<object>giftList;
	/// <summary>
	/// Cursor value saved just before loadModelByID, which places the avatar 50 units below it.
	/// </summary>
	int tempHeight = 0;
	private FlauntWindow flawin;
	private string modelName = "";
	public RotationPlayer avatar = null;
	private UsData modelData;
	private Dictionary<int, EquipVO> fashionDic;
	private int sex = 0;
	/// <summary>
	/// loadModelByID checks these keys against the item's mall typeList and keeps the value of the
	/// last match in enumeration order, falling back to the player's own career.
	/// </summary>
	private Dictionary<int, int> careers = new Dictionary<int, int>{
		{1018, 1},
		{1019, 3},
		{1020, 2},
	};
	
	/// <summary>
	/// Unity calls Start before the first frame, so setDatas may already have run by the time the
	/// widgets are built.
	/// </summary>
	void Start()
	{
		initComponet();
	}

	/// <summary>
	/// Widgets left at the origin here (itemProText, price label, money icon, separators 2 and 3)
	/// are positioned by setDatas once the text heights are known.
	/// </summary>
	public void initComponet()
	{
		itemNameText = UICreate.createLabel (this.gameObject, "", 0, 0, 100, 30, 20);
		itemNameText.name = "itemNameText";
		itemNameText.alignment = NGUIText.Alignment.Center;
		itemNameText.pivot = UIWidget.Pivot.Center;
		itemNameText.transform.localPosition = new Vector3(183,-34,0);
		
		itemLvlText = UICreate.createYellowLabel (this.gameObject, "", 0, 0, 100, 30, 20);
		itemLvlText.name = "itemLvlText";
		itemLvlText.pivot = UIWidget.Pivot.TopLeft;
		itemLvlText.transform.localPosition = new Vector3(121,-77,0);
		itemLvlText.spacingY = 4;
		
		itemBindText = UICreate.createLabel (this.gameObject, "", 121, -114, 100, 30, 20);
		itemBindText.name = "itemBindText";
		
		itemDesText = UICreate.createYellowLabel (this.gameObject, "", 0, 0, 100, 30, 20);
		itemDesText.name = "itemDesText";
		itemDesText.pivot = UIWidget.Pivot.TopLeft;
		itemDesText.transform.localPosition = new Vector3(30,-143,0);
		itemDesText.SetDimensions(300,100);
		itemDesText.spacingY = 4;
		itemDesText.overflowMethod = UILabel.Overflow.ShrinkContent;
		
		itemProText = UICreate.createYellowLabel(this.gameObject,"",0,0,100,30,20);
		itemProText.name = "itemProText";
		itemProText.pivot = UIWidget.Pivot.TopLeft;
		itemProText.SetDimensions(300,100);
		itemProText.spacingY = 4;
		itemProText.overflowMethod = UILabel.Overflow.ClampContent;
		
		itemlistDes = UICreate.createYellowLabel(this.gameObject, LanUtil.getValue(105500), 0, 0, 100, 30, 20);
		itemlistDes.pivot = UIWidget.Pivot.TopLeft;
		itemlistDes.name = "itemlistDes";
		itemlistDes.transform.localPosition = new Vector3(22f, -111.8f, 0);
		itemlistDes.SetDimensions(180,100);
		itemlistDes.spacingY = 7;
		itemlistDes.overflowMethod = UILabel.Overflow.ClampContent;
		itemlistDes.color = Color.white;
		
		titleBg 	= UICreate.createUISprite(this.gameObject,"titleBg8",179,-32,null,null);
		titleBg.SetDimensions(291,30);

		bg 			= UICreate.createUISprite (this.gameObject, "defaultBaseboard10", 0, 0, null, null);
		bg.pivot = UIWidget.Pivot.TopLeft;
		bg.transform.localPosition = new Vector3 (21, -50);
		
		go = UICreate.createGameObject(this.gameObject,0,0,0);
		itemImage = go.AddComponent<ToolImage>();
		itemImage.setSize(PackUtil.packImageWidth,PackUtil.packImageHeight);
		itemImage.setLocation(68,-96,0);
		go.name = "items";
		itemImage.showItemCount = false;
		itemImage.enable = false;
		itemImage.setPackImageDepth(2);
		
		itemPriceText = UICreate.createYellowLabel(this.gameObject, LanUtil.getValue(105501), 0, 0, 100,30, 20);
		itemPriceText.name = "itemPriceText";
		itemPriceText.pivot = UIWidget.Pivot.BottomRight;
		itemPriceText.transform.localPosition = new Vector3(0,0,0);
		
		itemImage.showItemCount=false;
		
		moneySprite = UICreate.createMoneyIcon (this.gameObject, 1, 0, 0, -0.01f);
		
		separatorSprite1 = UICreate.createUISprite (this.gameObject, "cutoffRule2", 0f, 0f, null, null);
		separatorSprite1.transform.localPosition = new Vector3 (175f, - 138f, 0);
		separatorSprite1.SetDimensions (300, 3);
		separatorSprite1.depth = 1;
		separatorSprite1.name = "separatorSprite1";
		
		separatorSprite2 = UICreate.createUISprite (this.gameObject, "cutoffRule2", 0f, 0f, null, null);
		separatorSprite2.SetDimensions (300, 3);
		separatorSprite2.depth = 1;
		separatorSprite2.name = "separatorSprite2";
		
		separatorSprite3 = UICreate.createUISprite (this.gameObject, "cutoffRule2", 0f, 0f, null, null);
		separatorSprite3.SetDimensions (300, 3);
		separatorSprite3.depth = 1;
		separatorSprite3.name = "separatorSprite3";
		
		
		// Must be set before the replay below, or setDatas would only queue itself again.
		isCreate = true;
		
		if(isWaiting)
		{
			isWaiting =false;
			setDatas(thisvo,flawin);
		}
	}
	
	public void setDatas(object data,FlauntWindow fw)
	{
		FlauntVO vo = data as FlauntVO;
		if(vo==null) return;
		thisvo = vo;
		flawin = fw;
		if(isCreate == false)
		{
			isWaiting=true;
		}
		else
		{
			// item_id selects the equipment config, and bind_status from the message overrides
			// that config's bind value.
			Proto10003 tempSC = MsgUtil.unSerialize(vo.msg, typeof(Proto10003)) as Proto10003;

			EquipVO equipvo = MoreUtil.equip(tempSC.item_id.ToString()) as EquipVO;
			equipvo.bind = tempSC.bind_status;
			itemNameText.text = ToolUtil.getEquipItemName(equipvo);
			itemLvlText.text = LanUtil.getValue("100546")+equipvo.use_lvl;
			itemDesText.text = equipvo.des;
			// The bind status is used directly as an index into BIND_TYPE_ARR.
			itemBindText.text = ToolUtil.BIND_TYPE_ARR[equipvo.bind];
			
			// A zero or negative system price shows the 105502 text instead and hides the money
			// icon.
			if(equipvo.sysPrice > 0)
			{
				itemPriceText.text = LanUtil.getValue(105501)+"   "+equipvo.sysPrice;
				moneySprite.spriteName = @"money_"+equipvo.sellMoneyType;
				moneySprite.gameObject.SetActive(true);
			}
			else
			{
				itemPriceText.text = LanUtil.getValue(105502);
				moneySprite.gameObject.SetActive(false);
			}

			itemImage.Value = equipvo;
			
			//设置高度
			float temp_H = itemDesText.printedSize.y;
			// Trace from -143: a 60-high description moves the cursor to -203, where the stat
			// block starts; a 100-high stat block then subtracts only 80, because the expression
			// is temp_H - 20, reaching -283, and the separator lands at -282.5.
			containMAXHeight -= (int)temp_H;
			
			itemProText.transform.localPosition = new Vector3(30,containMAXHeight,0);
			itemProText.text = equipDetail(equipvo);
			
			temp_H = itemProText.printedSize.y;
			containMAXHeight -= (int)temp_H - 20;

			separatorSprite3.transform.localPosition = new Vector3(175,containMAXHeight+0.5f,0);
			// Reserves 176 units for the avatar model; tempHeight keeps this value for
			// loadModelByID.
			containMAXHeight -= 176;
			tempHeight = containMAXHeight;
			//模型
			loadModelByID(equipvo);
		
			containMAXHeight -= 50;
			
			//最大产出
			itemlistDes.text = string.Format("[572f0b]{0}[-][d81b1b]{1}[-]",LanUtil.getValue(100584),equipvo.outputDes);
			itemlistDes.transform.localPosition = new Vector3(30,containMAXHeight,0);
			itemlistDes.gameObject.AddComponent<HreflLabel>();
			temp_H = itemlistDes.printedSize.y;
			// Label height plus 10 units of padding.
			containMAXHeight -= (int)temp_H + 10;
			
			separatorSprite2.transform.localPosition = new Vector3(175,containMAXHeight+5,0);
			containMAXHeight -=35;
			

			// The price label has a bottom-right pivot, so its text extends leftward from x 205.
			itemPriceText.transform.localPosition = new Vector3(205,containMAXHeight+20,0);
			if(equipvo.sysPrice > 0)
			{
				// The icon's x position is 205 minus the scaled label width plus 63, so a 120-wide
				// label puts the icon at 148.
				temp_H = NGUIMath.CalculateRelativeWidgetBounds(itemPriceText.transform).size.x * itemPriceText.transform.localScale.x;
				moneySprite.transform.localPosition = new Vector3(itemPriceText.transform.localPosition.x - temp_H + 63,containMAXHeight + 23,0);
				moneySprite.gameObject.SetActive(true);
			}
			else
			{
				moneySprite.gameObject.SetActive(false);
			}


			// bg reads flawin.w before flawin is cleared on the next line, so these steps must
			// stay in this order.
			fw.setBGsize(DataUtils.absInt(containMAXHeight));
			bg.SetDimensions(flawin.w-43,DataUtils.absInt(containMAXHeight) - 55);
			flawin = null;
		}
	}
	
	/// <summary>
	/// Appends one line per positive stat in a fixed order, each as localized name, a full-width
	/// colon, the value and a newline. The result is empty when the argument is not an EquipVO or
	/// when every stat is zero or below.
	/// </summary>
	public string equipDetail(ToolVO tempVO)
	{
		EquipVO vo = tempVO as EquipVO;
		string str = "";
		if (vo == null)
						return "";
		if(vo.attack>0)
		str += IntensifyUtil.switchProStringToName("attack")+"："+ vo.attack+"\n";
		if(vo.defence>0)
			str += IntensifyUtil.switchProStringToName("defence")+"："+ vo.defence+"\n";
		if(vo.hp>0)
			str += IntensifyUtil.switchProStringToName("health")+"："+ vo.hp+"\n";
		if(vo.hit>0)
			str += IntensifyUtil.switchProStringToName("hit")+"："+ vo.hit+"\n";
		if(vo.dodge>0)
			str += IntensifyUtil.switchProStringToName("dodge")+"："+ vo.dodge+"\n";
		if(vo.crit>0)
			str += IntensifyUtil.switchProStringToName("crit")+"："+ vo.crit+"\n";
		if(vo.toughness>0)
			str += IntensifyUtil.switchProStringToName("toughness")+"："+ vo.toughness+"\n";

		return str;
		
	}
	
	private void loadModelByID(ToolVO fashionVO)
	{
		// Gender comes from the parity of the id divided by 1000: id 3005 gives 3, so gender 1; id
		// 4005 gives 4, so gender 2.
		sex = Convert.ToInt32(fashionVO.id) / 1000;
		if(sex % 2 == 0)
			sex = 2;
		else
			sex = 1;
		fashionDic = new Dictionary<int, EquipVO>();
		modelData = new UsData();
		
		fashionDic = new Dictionary<int, EquipVO>();
		modelData = new UsData();
		
		int cath =-1;
		if(fashionVO.mallData!=null)
		{
			foreach(KeyValuePair<int, int> item in careers)  
			{  
				if(fashionVO.mallData.typeList.Contains(item.Key))
					cath = item.Value;
			}  

		}
		if(cath == -1)
			cath = PlayerData.getInstance().data.career;
		
		// The career comes from the item id through ToolUtil, not from the cath value computed
		// above.
		modelData.career = ToolUtil.getEquipCareer(fashionVO.id);
		modelData.gender = sex;
		modelData.category = "roles";
		modelData.srcCid = AnUtil.getUserCId(modelData.career, modelData.gender);
		modelData.nickname = "";            //昵称
		modelData.hp = 1;                   //当前hp 初始化用
		modelData.kind = AnKind.USER;               //单位类型
		modelData.IsUI = true;
		modelData.camp_id = 0;				//阵营			
		
		// Part 2 goes into the cloth slot of fashionList with the weapon slot set to null. Any
		// other part goes into the weapon slot of equipList.
		if(ToolUtil.getEquipsPart(fashionVO.id)==2)
		{
			fashionDic[ToolUtil.PART_CLOTH] = fashionVO as EquipVO;
			fashionDic[ToolUtil.PART_WEAPON] = null;
			modelData.fashionList = fashionDic;
		}
		else
		{
			fashionDic[ToolUtil.PART_WEAPON] = fashionVO as EquipVO;
			modelData.equipList = fashionDic;
		}
		
		// Destroys the previous model's GameObject before a new one is built, so repeated calls do
		// not stack models.
		if(avatar != null && avatar.avatar!=null)
		{
			GameObject.Destroy(avatar.avatar);
			avatar = null;
		}
		
		// A RotationPlayer is created only for parts 2 and 11. For any other part, avatar stays
		// null after the destroy above, and the model placement below is skipped.
		if(ToolUtil.getEquipsPart(fashionVO.id)==2)
		{
			avatar = new RotationPlayer(this.gameObject,"", modelData);
		}
		else if(ToolUtil.getEquipsPart(fashionVO.id)==11)
		{
			avatar = new RotationPlayer(this.gameObject,"", modelData);
		}

		if(avatar != null)
		{
			// Placed 50 units below the cursor saved after the stat block, with z -150.
			avatar.setLocation(166, tempHeight - 50, -150);
			avatar.setLocalScale(0.8f,0.8f,0.8f);
			avatar.changeBody();
		}
	}

	public override int getHeight()
	{
		// Absolute value of the cursor, for example 650 when layout ended at -650.
		return DataUtils.absInt(containMAXHeight);
	}
	
	public void dispose ()
	{
		// Resets the cursor to -110, not to the field's -143 start value, then destroys the whole
		// panel.
		containMAXHeight = -110;
		petModel = null;
		giftList = null;
		
		GameObject.Destroy(this.gameObject);
	}
}
