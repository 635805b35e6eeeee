/*
 * Shows a panel for one bag item with its image, name, short description, a force line and an
 * action button. getInstance adds a new panel under the window UI root on each call and records it
 * in NewBieUtil.instanceList. showWindow then stores the item, and Start builds the widgets and
 * refreshes them through updateUI. When counting is on, the button counts down from five seconds
 * and presses itself at zero. The action uses the item through PackUtil or sends a notification,
 * runs the callback once, and dispose unregisters the panel and destroys it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine; 
using AssemblyCSharp;
public class NewBieEquip : BasePanel
{
	private UISlicedSprite bg;
	private UILabel titlelabel;
	private string titleStr;
	private string btnStr;

	private static NewBieEquip instance;
	private PackImage itemImage;
	private ToolVO toolVo;
	private Button btn;
	private VoidCallback overCallBack;
	UILabel fightTxt;
	UISprite btnClose;

	/// <summary>
	/// The close sprite is shown only when showWindow asks for it.
	/// </summary>
	private bool _isShowCloseBtn=false;
	private bool isUseCount  = true;
	/// <summary>
	/// The countdown starts from totalCounts; currentCount holds the seconds still shown on the
	/// button.
	/// </summary>
	private int totalCounts  = 5;
	private int currentCount = 0;
	UILabel desLabel;
	UILabel nameLabel;
	public string curId;
	/// <summary>
	/// initUI must run first because OnLaterStart moves the button it creates.
	/// </summary>
	private void Start()
	{
		initUI();
		OnLaterStart();
		setLocation(260, -160, -200);
	}

	private void initUI()
	{
		name = "NewBieEquip";
		gameObject.transform.localScale = Vector3.one;
		//创建背景
		bg = NGUITools.AddWidget<UISlicedSprite>(gameObject);
		bg.depth = 0;
		bg.transform.localScale = Vector3.one;
		bg.pivot = UIWidget.Pivot.TopLeft;
		bg.name = "Background";

		bg.atlas = MyUISettings.atlas;
 		bg.spriteName = "getNewBg";
		bg.SetDimensions(185,227);
		// With the TopLeft pivot and a 185x227 size, the background spans x -177 to 8 and y 122
		// down to -105.
		bg.transform.localPosition = new Vector3(-177, 122, 0);

		titlelabel = UICreate.createLabel(gameObject, "", 25, 33, 100, 30, 20);
		titlelabel.name = "Titlelabel";
		titlelabel.text = titleStr;
		titlelabel.pivot = UIWidget.Pivot.Center;
		titlelabel.depth = 1;
		titlelabel.transform.localPosition = new Vector3(25, 0, 0);
		


		nameLabel = UICreate.createLabel(gameObject, "", 0, 0, 100, 30, 20);
		nameLabel.depth=2;
		nameLabel.pivot = UIWidget.Pivot.Center;
		nameLabel.name = "nameLabel";
		nameLabel.transform.localPosition=new Vector3(-88+5, 87+5,0);

		desLabel= UICreate.createLabel(gameObject, "", 0, 0, 100, 30, 20);
		desLabel.depth=2;
		desLabel.overflowMethod = UILabel.Overflow.ShrinkContent;
		desLabel.SetDimensions(180,40);
		desLabel.pivot=UIWidget.Pivot.Top;
		desLabel.name = "desLabel";
		desLabel.transform.localPosition=new Vector3(-85,-17,0);

		btn=UICreate.createButton(gameObject, "button", 0, 0, 125, 60, 24);
		btn.FontSize=22;
		btn.setText(MyAlert.OK_STR);
		btn.styleName = "Button2";
		btn.setLocation(-87, -69, -10);
		btn.setSize(100, 50);
		btn.isClickSound=false;
		btn.setDepth(1);
		btn.onClick=new UIEventListener.VoidDelegate(onBtnClick);

		

		GameObject itemImageGo=new GameObject();
		itemImage = itemImageGo.AddComponent<PackImage>();
		itemImageGo.name = "itemImage";
		itemImageGo.layer=gameObject.layer;
		itemImageGo.transform.parent=gameObject.transform;
		itemImage.setSize(PackUtil.packImageWidth, PackUtil.packImageHeight);
		itemImage.setLocation(-84, 35, 0);
		itemImage.showWhatever=true;
		fightTxt=UICreate.createLabel(gameObject, "", 0, 0, 100, 30, 20);
		fightTxt.depth=3;
		fightTxt.name = "fightTxt";
		fightTxt.pivot = UIWidget.Pivot.Center;
		// CalculateNextDepth puts the label above the widgets already on this object and replaces
		// the depth of 3 set above.
		fightTxt.depth=NGUITools.CalculateNextDepth(gameObject);
		fightTxt.transform.localPosition=new Vector3(-85,-25,0);

	   // Closing this way disposes at once, without using the item or running the callback.
	   btnClose = UICreate.createUISprite (gameObject, "close_press",0,0,onClose,null);
		btnClose.name = "closeButton";
		btnClose.depth=2;
		btnClose.transform.localPosition=new Vector3(-3,115,0);

		// showWindow's own updateUI runs before any widget exists, so this call is what fills the
		// widgets with the stored item.
		updateUI();
	}
	private void onClose(GameObject gameobject)
	{
		dispose();
	}
	protected  void OnLaterStart()
	{
		// Props and equipment sit at -125 with the button nudged; every other kind sits at -160.
		if(toolVo is PropsVO||toolVo is EquipVO)
		{
			transform.localPosition = new Vector3(0f, -125f, 0f);
			btn.setLocation(-83, -68, -10);

		}
		else 
		{
			gameObject.transform.localPosition = new Vector3(0f, -160f, 0f);
		}
	}

	/// <summary>
	/// Player level is taken modulo 1000 before the check: with lvl 1045 and an equip wearLvl of
	/// 50, 50 &gt; 45 and it returns false.
	/// </summary>
	public static bool IsNeedShow(string id)
	{
		ToolVO tool=PackListUtil.getInstance().getVoInBag(id);
		int _level=PlayerData.getInstance().data.lvl%1000;
		if(tool==null||(tool is EquipVO&&(tool as EquipVO).wearLvl>_level))
			return false;
		return true;
	}
	/// <summary>
	/// Looks the item up by id, then copies counts from the bag entry at that item's index;
	/// isSetThingCount then forces counts to 1, so the button uses a single item.
	/// </summary>
	public void showWindow(string title,string id,string btnS,VoidCallback overFunc=null,bool isShowCloseBtn=false,bool useCount=true,bool isSetThingCount=true )
	{
		titleStr = "";
		btnStr=btnS;
		curId = id;
		isUseCount = useCount;
		_isShowCloseBtn = isShowCloseBtn;
		overCallBack=overFunc;
		toolVo = PackListUtil.getInstance().getVoInBag(id);
		if(toolVo==null)
		{
			dispose();
			return;
		}
		ToolVO t=PackListUtil.getInstance().getData(toolVo.index);
		toolVo.counts=t.counts;
		if(isSetThingCount) toolVo.counts=1;
		updateUI();
	}
	/// <summary>
	/// Reads the bag slot by index directly, so counts stay as stored unless isSetThingCount forces
	/// them to 1.
	/// </summary>
	public void showWindow(string title,string id,int index,string btnS,VoidCallback overFunc=null,bool isShowCloseBtn=false,bool useCount=true,bool isSetThingCount=true )
	{
		titleStr = "";
		btnStr=btnS;
		curId = id;
		isUseCount = useCount;
		_isShowCloseBtn = isShowCloseBtn;
		overCallBack=overFunc;
		toolVo = PackListUtil.getInstance().getData(index);
		if(toolVo==null)
		{
			dispose();
			return;
		}
		if(isSetThingCount) toolVo.counts=1;
		updateUI();
	}
	void updateUI()
	{
		if(titlelabel != null)
		{
			titlelabel.text = titleStr;
		}
		if(itemImage != null)
		{
			itemImage.Value =toolVo;
		}
		if(btn != null)
		{
		    btn.setText(btnStr);
			// The guide arrow appears only while the guided id equals this item's id.
			if( NewBieUtil.curGuideThingID!=null&&NewBieUtil.curGuideThingID==toolVo.id  )
			{
							NewBieUtil.ShowGuiding(btn,NewBieUtil.GuideOver);
			}
		}
		if(desLabel != null)
		{
			desLabel.text = toolVo.shortDes;
		}
		// The button text becomes e.g. "OK(5)", and count runs first after one second, then every
		// second.
		if(isUseCount&&btn != null)
		{
			currentCount = totalCounts;
			btn.setText(btnStr + "(" + currentCount + ")");
			InvokeRepeating ("count", 1, 1);
		}
		if(fightTxt != null)
			{
				if(toolVo is EquipVO)
				{
					fightTxt.text = LanUtil.getValue(102602) + "+" + IntensifyUtil.GetForce (toolVo);
				}
				else if(toolVo is InstrumentVO)
				{
					// The star value is the single character at index 7 of the id, so the id needs
					// at least eight characters and that character must be a digit for ToInt32.
					int star =System.Convert.ToInt32( toolVo.id.Substring(7,1));
					fightTxt.text = HtmlUtil.blod(LanUtil.getValue(102602) + "+" + InstrumentUtil.GetItemForce(star, (toolVo as InstrumentVO).additionalList));
				}
				else
				{
					fightTxt.text = "";
				}
			}
		if(nameLabel!=null)
		{
			if(toolVo is PropsVO)
				nameLabel.text=toolVo.name;
			else if(toolVo is EquipVO)
				nameLabel.text=ToolUtil.getEquipItemName(toolVo as EquipVO);
			else if(toolVo is InstrumentVO)
				nameLabel.text=ToolUtil.getItemNameWithColor(toolVo as InstrumentVO);

		}
		if(btnClose != null)
		{
			btnClose.gameObject.SetActive(_isShowCloseBtn);
		}
	}
	/// <summary>
	/// From 5 the ticks show 4, 3, 2, 1 and 0; on the fifth tick it stops repeating and presses the
	/// button with a null sender.
	/// </summary>
	void count()
	{
		currentCount--;

		btn.setText(btnStr + "(" + currentCount + ")");
		if(currentCount>0)
		{
		}
		else
		{
			 currentCount = 0;
			 CancelInvoke("count");
			 onBtnClick( null );
		}
	}
	public void UpdateData()
	{
		toolVo = PackListUtil.getInstance().getVoInBag(curId);
		// If curId is no longer in the bag the window disposes itself and returns at once.
		if(toolVo==null)
		{
			dispose();
			return;
		}
		// Unlike showWindow, a refresh keeps the real count instead of forcing it to 1.
		ToolVO t=PackListUtil.getInstance().getData(toolVo.index);
		toolVo.counts=t.counts;
		updateUI();

	}

	/// <summary>
	/// Props that are god rings and not bound send "sWearGodRing" with id and index; bound ones
	/// send nothing. Other props are used only while their slot still holds the same id.
	/// Instruments are used as they are, and any other kind is fetched again by id first.
	/// </summary>
	void onBtnClick( GameObject go )
	{

		if(toolVo != null)
		{
			if( toolVo is PropsVO )
			{
				// int.Parse throws when a prop id is not numeric.
				if (GodRingUtil.getGodRingType (int.Parse (toolVo.id)) != 0) {
					if(toolVo.bind!=ToolUtil.BINDED)
					{
						Hashtable data = new Hashtable ();
						data ["id"] = toolVo.id;
						data ["index"] = toolVo.index;
						AppFacade.getInstance ().SendNotification ("sWearGodRing", data);
					}
				} else if (PackListUtil.getInstance ().getData (toolVo.index) != null && PackListUtil.getInstance ().getData (toolVo.index).id == toolVo.id)
					PackUtil.getInstance ().useThingSendServer (toolVo, toolVo.counts);
			}
			else if( toolVo is InstrumentVO )
			{
				PackUtil.getInstance().useThing(toolVo);
			}
			else
			{
				toolVo = PackListUtil.getInstance().getVoInBag(toolVo.id);
				PackUtil.getInstance().useThing(toolVo);
			}

		}
		if(overCallBack != null)
		{
			overCallBack();
			// Clearing the callback keeps it from running a second time.
			overCallBack = null;
		}
		dispose();
	}
	

	/// <summary>
	/// Besides destroying the object, it drops curId from newToolId and resets curDirectUseThingID
	/// to an empty string.
	/// </summary>
	public override void dispose()
	{
		if(itemImage != null)
		{
			itemImage.Clean();
			itemImage = null;
		}
		if(NewBieUtil.newToolId.Contains(curId))NewBieUtil.newToolId.Remove(curId);
		// This removes this panel from the list of open panels.
		NewBieUtil.instanceList.Remove(this);
		NewBieUtil.curDirectUseThingID="";
		if(this!=null)Destroy(gameObject);
	}
	public static void disposeAll()
	{
		// dispose removes items from instanceList, so the list is walked from the end.
		// The Clear call only drops the list references, it does not dispose them.
		for(int i=NewBieUtil.instanceList.Count-1;i>=0;i--)
		{
			NewBieUtil.instanceList[i].dispose();
		}
		NewBieUtil.instanceList.Clear();
	}
	/// <summary>
	/// Each call builds a new panel and overwrites the static field; the new UIPanel takes its
	/// depth from PopupUtil.getNewDepth.
	/// </summary>
	public static NewBieEquip getInstance()
	{
		instance = NGUITools.AddChild<NewBieEquip>(DataUtils.getWindowUIGo);
		instance.name = "NewBieEquip";
		instance.transform.localScale = Vector3.one;
		instance.transform.localPosition = Vector3.zero;
		UIPanel p=instance.gameObject.AddComponent<UIPanel>();
		p.depth=PopupUtil.getNewDepth();
		NewBieUtil.instanceList.Add(instance);
		return instance;
	}
}
