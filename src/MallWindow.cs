/*
 * Shows the mall: category buttons, a paged list of item cells, the player's gold and bind gold,
 * and a charge button. On start it builds the UI, registers a MallMediator and requests the
 * current category with sGetMallInfo. setData then stores the returned hashtable, starts the
 * activity countdown and fills the list. The static selectIndex picks the category and is reset on
 * destroy. After a purchase, setClickMallItem and setBuyInfo must both be called before
 * refreshLeftNum lowers the clicked cell's remaining count.
 */
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

using PureMVC.Interfaces;

using AssemblyCSharp;

public class MallWindow : Window
{
	/// <summary>
	/// Static, so the chosen category survives between openings until destroy resets it. It is the
	/// key into MallConfig.typeArr.
	/// </summary>
	public static string selectIndex = MallConfig.LIMIT;
	private MallMediator mediator;

	private DragList dragList;
	private Hashtable mallData = null;
	private UISprite moneyBg1;
	private UISprite moneyBg2;
	private UISprite glodIcon;
	private UISprite bindGoldIcon;
	private UILabel mallDescText;
	private UILabel goldText;
	private UILabel bindGoldText;
	private Button chargeBtn;
	private ButtonList buttonList;
	private UIAtlasSimpleBg moneyDescBg;

	//进入界面申请道具数据后，为activity道具道具数量数据，记录，在申请购买协议return后更新记录
	private MallItemCell clickMallItem;
	/// <summary>
	/// Hashtable holding item_id and item_amount, read by refreshLeftNum.
	/// </summary>
	private Hashtable buyInfo;

	protected override void OnStart()
	{
		initUI();

		mediator = new MallMediator(this);
		AppFacade.getInstance().RegisterMediator(mediator);

		//打开界面后，向服务器请求数据 SelectIndex为必输
		if(mallData == null)
		{
			AppFacade.getInstance().SendNotification("sGetMallInfo",MallConfig.typeArr[selectIndex]);
		}
	}

	public override void destroy()
	{
		// Returns at once when the window is not showing, and the mediator stays registered.
		if(!isShow) return;

		selectIndex = MallConfig.LIMIT;
		if(dragList != null) { dragList.dispose(); dragList = null; }
		//描述的图片背景加载了tga-44M，所以要释放不用，不然一直占用这块内存
		if(moneyDescBg != null){moneyDescBg.Clean();}
		LoadManager.getInstance().removeResource(UrlManager.ModelPath("mall", "uiatlas"));
		base.destroy(); 
		AppFacade.getInstance().RemoveMediator(mediator.MediatorName);
	}
	
	protected void initUI()
	{
		setSize(978, 510);
		gameObject.name = "Mall";
		
		glodIcon = UICreate.createMoneyIcon(content, 3, 55, -501);
		glodIcon.depth = 2;
		glodIcon.name = "glodIcon";
		
		bindGoldIcon = UICreate.createMoneyIcon(content, 2, 240, -501);
		bindGoldIcon.depth = 2;
		bindGoldIcon.name = "bindGoldIcon";		
		
		goldText = UICreate.createLabel(content,"",75,-501,100,30,20);
		goldText.name = "goldText";		
		goldText.pivot = UIWidget.Pivot.Left;		
		
		bindGoldText = UICreate.createLabel(content,"",260,-501,100,30,20);
		bindGoldText.name = "bindGoldText";
		bindGoldText.pivot = UIWidget.Pivot.Left;		
		
		chargeBtn = UICreate.createButton(content,"chargeBtn",897,-501,105, 52, 24);
		chargeBtn.setText(LanUtil.getValue("100905"));
		chargeBtn.onClick = onChargeClick;
		
		if (moneyBg1 == null)
		{
			moneyBg1 = UICreate.createUISprite(gameObject, "defaultBaseboard14", 115, -550);
			moneyBg1.SetDimensions(160, 30);
			moneyBg1.name = "moneyBg1";
			moneyBg1.depth = 1;
		}
		
		if (moneyBg2 == null)
		{
			moneyBg2 = UICreate.createUISprite(gameObject, "defaultBaseboard14", 300, -550);
			moneyBg2.SetDimensions(160, 30);
			moneyBg2.name = "moneyBg2";
			moneyBg2.depth = 1;
		}

		if (mallDescText == null)
		{
			mallDescText = UICreate.createBlackLabel(gameObject, "", 50, -465, 100, 30, 20);
			mallDescText.text = LanUtil.getValue("100924");
			mallDescText.gameObject.SetActive(false);
		}
		
		
		dragList = new DragList(content,new Vector4(195,-241,942,430),DragList.Horizontal , "dragList");
		dragList.setCell<MallItemCell>(145,469,2,1,-35,-95);
		dragList.setLocation(302,-20,-1);
		dragList.isHorizontalPage = false;
		dragList.depth = getParentDepth() + 1;

		dragList.refresh();

		// While mallData is still null this only records the category; the list fills once setData
		// runs.
		setMallType(selectIndex);
		setMoney();
	}

	private void onChargeClick(GameObject gameObject)
	{
		// For the two listed market values the button does nothing. Every other market plays the
		// click sound, then either opens PayWindow or shows an alert, depending on
		// MainWinUtil.isOpenCharge.
		switch(ServerConfig.market)
		{
		case 340001:
		case 720001:
			break;
		default:
			AudioUtil.playClickBtnSound();
			if(MainWinUtil.isOpenCharge)
			{
				AppFacade.getInstance().SendNotification(
					"menuOpen", new ModuleParam("PayWindow"));
			}
			else{
				OperateAlert.getInstance().show(LanUtil.getValue("105709"));
			}
			break;
		}
	}
	
	public void setMallType(string type)
	{
		selectIndex=type;
		
		// With cached data, a category already present in mall_list is shown from memory, and a
		// missing one is requested from the server.
		if(mallData!=null)
		{
			Hashtable ht=mallData["mall_list"] as Hashtable;
			List<object> list = ht[MallConfig.typeArr[selectIndex]] as List<object>;
			if(list != null)
			{
				setData(mallData);
			}
			else
			{
				AppFacade.getInstance().SendNotification("sGetMallInfo", MallConfig.typeArr[selectIndex]);
			}
		}
	}
	private void delaySet()
	{
		// Builds data in the shape setData reads: the activity keys plus mall_list keyed by shop
		// types 1 to 6, with ten items each.
		Hashtable it = new Hashtable();
		it["activity_active"] = 1;
		it["activity_time"] = 340;

		MallItemVO vo;
		Hashtable dataHash = new Hashtable();
		for(int j = 1; j <= 6; j++){
			List<object> list = new List<object>();
			for(int i = 0;i<10;i++)
			{
				vo = new MallItemVO();
				vo.shop_type = j;
				vo.index = i;
				vo.id = 100011001+i;
				for(int k = 0; k < 2; k++){
					vo.typeList.Add(1001+k);
				}
				vo.money_type = 3;
				vo.base_price = 40;
				vo.curr_price = 20;
				vo.vip_price = 0;

				vo.limit_type = 1;
				vo.person_limit_num = 2;
				vo.server_limit_num = 3;

				list.Add(vo);
			}
			dataHash.Add(j, list);
		}
		it["mall_list"] = dataHash;

		setData(it);
	}
	
	public void setData(object obj)
	{
		// The category buttons are created once, when the first data arrives.
		if (buttonList == null)
		{
			GameObject go = new GameObject();
			buttonList = go.AddComponent<ButtonList>();
			go.layer = content.layer;
			go.transform.parent = content.transform;
			buttonList.gameObject.transform.localPosition = new Vector3(-127, -7, 0);
			buttonList.setType(12, selectIndex);
		}

		// The list is emptied first, so a category without data shows nothing.
		dragList.setListData(new List<object>());

		mallData = obj as Hashtable;

		// Both keys are unboxed as int, so they must be present and hold ints.
		MallConfig.isActivity = ((int)mallData["activity_active"]==1)?true:false;
		MallConfig.activity_time = (int)mallData["activity_time"];
		setCountDown(MallConfig.activity_time);

		Hashtable ht=mallData["mall_list"] as Hashtable;
		List<object> list = ht[MallConfig.typeArr[selectIndex]] as List<object>;

		if (list !=null && list.Count >= 0) dragList.setListData(list);
	}
	
	public void setMoney()
	{
		goldText.text = PlayerData.getInstance().data.moneyData.gold.ToString();
		bindGoldText.text = PlayerData.getInstance().data.moneyData.bind_gold.ToString();
	}

	//在设置倒计时时调用 和倒计时有关的流程走这里 -201301021
	public void setCountDown(int time)
	{
		if(time>0) setText(TimeTransform.getInstance().transSeconds6(time));
		if (time>0)  
		{
			// Cancelling first keeps repeated calls from stacking several one-second timers.
			CancelInvoke("countdown");
			InvokeRepeating("countdown",1,1);
		}	
	}

	//在倒计时时反复调用
	private void countdown()
	{
		// Counts the shared MallConfig.activity_time down once per second. At 0 it cancels every
		// Invoke on this window and still shows the zero time.
		if(MallConfig.activity_time>0) MallConfig.activity_time--;
		else    stopCountDown();    
		setText(TimeTransform.getInstance().transSeconds6(MallConfig.activity_time));   
	}
	
	private void stopCountDown()
	{
		CancelInvoke(); 
	}
	
	public void setText(string str)
	{
	}
	
	//这个界面计算购买成功后的数据，直接操作UI
	public void setClickMallItem(object obj)
	{
		clickMallItem = obj as MallItemCell;
	}
	public void setBuyInfo(object obj)
	{
		buyInfo = obj as Hashtable;
	}	
	public void refreshLeftNum(object obj)
	{
		// Does nothing unless a cell was clicked, its item is limited and its id matches item_id;
		// buyInfo must be set once those checks pass. Example: left_num 5 with item_amount 2
		// leaves 3. Clearing clickMallItem makes a second call do nothing.
		if( clickMallItem==null||clickMallItem.getMallVO.limit_type == 0|| clickMallItem.getMallVO.id!=(int)buyInfo["item_id"]  ) return;
		clickMallItem.getMallVO.left_num -=(int)buyInfo["item_amount"];
		clickMallItem.setValue(clickMallItem.getMallVO);
		clickMallItem=null;
	}	
}
