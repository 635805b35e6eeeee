/*
 * Lets the player place five mount equipment pieces of one color from the pack into five slots and
 * ask for a compound, with a sixth slot showing the result. packMountEquip holds the pack items
 * not yet placed, keyed by pack index. putIn, easyPutIn and putOut move entries between it and
 * compoundIndexList/compoundImagList, then rebuild the drag list. The compound button confirms,
 * sends "sEquipCompound", and compoundFinish later animates effects into the result slot.
 * MESuitPropPanel is a separate popup listing suit bonuses of the equipped items.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using AssemblyCSharp;
using UnityEngine;

public class MECompoundWindow : Window
{
	private List<UIEffect> effectList = new List<UIEffect>();
	private UILabel lblTitle;
	/// <summary>
	/// Pack indices of the placed materials, in placement order; never more than five, and cleared
	/// once a compound result arrives.
	/// </summary>
	private List<int> compoundIndexList = new List<int>();
	private List<EquipImage> compoundImagList = new List<EquipImage>();
	private List<UIAtlasSimpleBg> cleanList = new List<UIAtlasSimpleBg>();
	private List<UISprite> cleanGridList = new List<UISprite>();
	/// <summary>
	/// Rows 0 to 4 are the five material slots and row 5 the result slot; the same rows place the
	/// slot images and the start and end points of the compound effects.
	/// </summary>
	private int[,] position = new int[,] { { 343, -124 }, { 186, -217 }, { 495, -215 }, { 216, -365 }, { 465, -367 }, { 342, -265 } };
	private List<UILabel> lblPutInList = new List<UILabel>();
	private DragList dragList;
	/// <summary>
	/// Pack items still available as materials; placed items are removed so the drag list shows
	/// only what can still be chosen, and it is refetched whenever a result item is taken out of
	/// slot 5.
	/// </summary>
	private Hashtable packMountEquip;
	private Button btnEasyPutIn;
	/// <summary>
	/// Id of the item produced by the last compound, kept from compoundFinish until
	/// showCompoundItem looks it up in the bag.
	/// </summary>
	private int compoundItemId;

	protected override void OnStart()
	{
		initUI();
		AppFacade.getInstance().RegisterMediator(new MECompoundMediator(this));
		setSize(978, 510);
		// The mount model is hidden while this window is open and shown again in destroy.
		if (MountEquipWindow.instance != null)
		{
			MountEquipWindow.instance.setModelVissible(false);
		}
	}

	/// <summary>
	/// 初始化UI
	/// </summary>
	public void initUI()
	{
		//合成面板底图
		UISprite compoundBg = UICreate.createUISprite(content, "defaultBaseboard1", 342, -284);
		compoundBg.SetDimensions(624, 475);
		//合成面板物品面板底
		UISprite compoundItemsBg = UICreate.createUISprite(content, "defaultBaseboard11", 813, -249);
		compoundItemsBg.SetDimensions(307, 406);

		//合成面板物品面板底标题
		UISprite lblItemTitleBg = UICreate.createUISprite(content, "titleBg1", 810, -67);
		lblItemTitleBg.SetDimensions(300, 33);
		lblItemTitleBg.depth = 1;

		//放入按钮
		btnEasyPutIn = UICreate.createButton(content, LanUtil.getValue(110907), 830, -493, 125, 60, 24);
		btnEasyPutIn.setSize(125, 60);
		btnEasyPutIn.name = "btnEasyPutIn";
		btnEasyPutIn.onClick = onbtnClick;
		btnEasyPutIn.gameObject.AddComponent<ButtonAvailableUtil>();

		//合成面板物品面板底标题文字
		lblTitle = UICreate.createLabel(content, LanUtil.getValue(110902), 0, 0, 100, 30, 20);
		lblTitle.effectStyle = UILabel.Effect.None;
		lblTitle.depth = 2;
		lblTitle.name = "lblTitle";
		lblTitle.pivot = UIWidget.Pivot.Center;
		lblTitle.transform.localPosition = new Vector3(818, -69, 0);

		//六个合成物品底
		UIAtlasSimpleBg bg = UICreate.createUIAtlasSimpleBg(content, UrlManager.ModuleAtlasPath("compound", "itemsBg", "uiatlas"), 341, -269, 1, 1, 0);
		bg.depth = 1;
		cleanList.Add(bg);

		//合成按钮
		Button btnCompound = UICreate.createButton(content, LanUtil.getValue(110902), 337, -472, 125, 60, 24);
		btnCompound.setSize(125, 60);
		btnCompound.name = "btnCompound";
		btnCompound.onClick = onbtnClick;

		//合成文字规则说明
		UILabel lblRule = UICreate.createYellowLabel(content, LanUtil.getValue(107512), 60, -497, 100, 30, 20);
		lblRule.name = "lblRule";
		BoxCollider box = lblRule.gameObject.AddComponent<BoxCollider>();
		box.size = new Vector3(lblRule.width + 10, lblRule.height + 10);
		box.center = new Vector3(lblRule.width / 2, 0);
		UIEventListener.Get(box.gameObject).onClick = delegate(GameObject go)
		{
			TipsPanel.getInstance().ShowWindow(LanUtil.getValue(110923), LanUtil.getValue(110554), 350, 250, 20, 0, 0, true);
		};

		// Slot i sits at position row i; only slots 0 to 4 get a "put in" label, so
		// lblPutInList[i] always matches material slot i, and slot 5 is the result slot.
		for (int i = 0; i < 6; i++)
		{
			GameObject equipImage = new GameObject();
			equipImage.name = "equipImage" + i;
			equipImage.layer = content.layer;
			equipImage.transform.parent = content.transform;
			EquipImage ei = equipImage.AddComponent<EquipImage>();
			ei.cellType = -1;
			ei.setSize(PackUtil.packImageWidth, PackUtil.packImageHeight);
			ei.setPackImageDepth(2);
			ei.showItemCount = false;
			ei.ShowSingleGrid = false;
			ei.showBind = false;
			UISprite grid = UICreate.createUISprite(ei.gameObject, "single_grid", 0f, 0f);
			grid.depth = 2;
			cleanGridList.Add(grid);
			ei.setLocation(position[i, 0], position[i, 1]);
			compoundImagList.Add(ei);
			if (i < 5)
			{
				UILabel putin = UICreate.createLabel(ei.gameObject, LanUtil.getValue(110904), -23, 0, 100, 30, 20);
				putin.effectStyle = UILabel.Effect.None;
				putin.depth = 3;
				putin.fontSize = 24;
				lblPutInList.Add(putin);
			}
		}

		dragList = new DragList(content, new Vector4(80, -130, 286, 358), DragList.Horizontal, "dragList");

		dragList.setCell<MountEquipListItem>(105, 280, 1, 1, 83);
		dragList.setLocation(731, -139, 0);
		dragList.setBarVisible(false);
		dragList.depth = getParentDepth() + 1;

		packMountEquip = MountEquipUtil.getPackMountEquip();

		setDragListdata();
	}

	/// <summary>
	/// Rebuilds the drag list from packMountEquip, sorted by ascending color and, within one color,
	/// by descending bind value; for example colors 3 and 2 give color 2 first, and two color-2
	/// items with bind 1 and 0 give bind 1 first.
	/// </summary>
	private void setDragListdata()
	{
		List<object> dragListdata = new List<object>();
		List<object> indexList = new ArrayList(packMountEquip.Keys).ToArray().ToList();
		indexList.Sort(delegate(object former, object latter)
		{
			EquipVO f = packMountEquip[former] as EquipVO;
			EquipVO l = packMountEquip[latter] as EquipVO;
			if (f.color == l.color)
			{
				return l.bind - f.bind;
			}
			else
			{
				return f.color - l.color;
			}
		});
		foreach (int index in indexList)
		{
			dragListdata.Add(packMountEquip[index]);
		}
		dragList.setListData(dragListdata);

		// Scrollable height: 105 per row beyond the first four visible rows plus 65; six items
		// give (6-4)*105+65 = 275, three items give -40, clamped to 0.
		int contenty = (indexList.Count - 4) * 105 + 65;
		contenty = contenty < 0 ? 0 : contenty;

		// When removing items leaves the list scrolled past the new end, it springs back to that
		// end.
		if (dragList.myDragScrollList.transform.localPosition.y > contenty)
			SpringPanel.Begin(dragList.uiDPanel.gameObject, new Vector3(0, contenty), 15f);
	}

	private void onbtnClick(GameObject go)
	{
		switch (go.name)
		{
			case "btnCompound":
				// A compound needs exactly five materials; otherwise only a message is shown.
				if (compoundIndexList.Count == 5)
				{
					// Bound materials need a first confirmation, whose confirm runs makeSure;
					// without any, the flow goes straight to sureAgain.
					if (hashBindItem())
					{
						MyAlert.cancelEnable = true;
						MyAlert.align = NGUIText.Alignment.Center;
						MyAlert.getInstance().showWindow(LanUtil.getValue(110924), makeSure,
							LanUtil.getValue(110925), null, 0, false, 24, 400, 250, null);
					}
					else StartCoroutine(sureAgain());
				}
				else
					OperateAlert.getInstance().show(LanUtil.getValue(110920));
				break;
			case "btnEasyPutIn":
				easyPutIn();
				break;
		}
	}

	/// <summary>
	/// Reads a fresh pack table rather than the field, because the field no longer holds the placed
	/// materials, so their lookups there would return null.
	/// </summary>
	private bool hashBindItem()
	{
		Hashtable packMountEquip = MountEquipUtil.getPackMountEquip();
		foreach (int index in compoundIndexList)
		{
			EquipVO vo = packMountEquip[index] as EquipVO;
			if (vo.bind == ToolUtil.BINDED) return true;
		}
		return false;
	}

	private void makeSure()
	{
		MyAlert.getInstance().destroy();
		StartCoroutine(sureAgain());
	}

	/// <summary>
	/// Waits two end-of-frames so the alert destroyed in makeSure is gone before MyAlert is shown
	/// again; materials of color 6 need a second confirmation, any other color sends at once.
	/// </summary>
	IEnumerator sureAgain()
	{
		yield return new WaitForEndOfFrame();
		yield return new WaitForEndOfFrame();
		if (compoundColor() == 6)
		{
			MyAlert.cancelEnable = true;
			MyAlert.align = NGUIText.Alignment.Center;
			MyAlert.getInstance().showWindow(LanUtil.getValue(110926), sendCompound, LanUtil.getValue(110925), null, 0, true, 24, 400, 250, null);
		}
		else
			sendCompound();
	}

	private void sendCompound()
	{
		AppFacade.getInstance().SendNotification("sEquipCompound", compoundIndexList);
	}

	/// <summary>
	/// Places one pack item into the first empty material slot; a result still shown in slot 5 is
	/// cleared first and the pack refetched so the new item is listed again.
	/// </summary>
	internal void putIn(int index)
	{
		//把成品放回背包
		if (compoundImagList[5].Value != null)
		{
			compoundImagList[5].Value = null;
			packMountEquip = MountEquipUtil.getPackMountEquip();
		}
		if (compoundIndexList.Count == 5)
			OperateAlert.getInstance().show(LanUtil.getValue(110917));
		else
		{
			EquipVO vo = packMountEquip[index] as EquipVO;
			if (vo == null) return;
			// compoundColor returns -1 with no materials, so the Count check lets the first item
			// of any color in; after that only the same color is accepted, e.g. a color-2 item is
			// refused when color-3 items are placed.
			if (compoundColor() != vo.color && compoundIndexList.Count != 0)
			{
				OperateAlert.getInstance().show(LanUtil.getValue(110927));
				return;
			}
			for (int i = 0; i < 5; i++)
			{
				if (compoundImagList[i].Value != null) continue;
				compoundImagList[i].Value = vo;
				compoundIndexList.Add(index);

				//从材料列表移除
				packMountEquip.Remove(index);

				//隐藏 放入文字
				lblPutInList[i].gameObject.SetActive(false);

				setDragListdata();
				break;
			}
		}
	}

	/// <summary>
	/// Fills all empty material slots at once. With materials already placed it collects
	/// same-colored pack items until the total reaches five; with none placed it tries colors 1 to
	/// 6 and takes the first color that has five items.
	/// </summary>
	private void easyPutIn()
	{
		if (compoundImagList[5].Value != null)
		{
			compoundImagList[5].Value = null;
			packMountEquip = MountEquipUtil.getPackMountEquip();
		}
		if (compoundIndexList.Count == 5)
			OperateAlert.getInstance().show(LanUtil.getValue(110917));
		else
		{
			List<int> indexList = new List<int>();
			//求相同颜色的装备index
			if (compoundIndexList.Count != 0)
			{
				foreach (object key in packMountEquip.Keys)
				{
					int index = (int)key;
					EquipVO vo = packMountEquip[index] as EquipVO;
					if (vo.color == compoundColor())
					{
						indexList.Add(vo.index);
						if (compoundIndexList.Count + indexList.Count == 5)
						{
							break;
						}
					}
				}
			}
			else
			{
				// For example, three color-1 items and five color-2 items: the color-1 list is
				// cleared on the next pass and the five color-2 items are chosen.
				for (int i = 1; i <= 6; i++)
				{
					indexList.Clear();
					foreach (object key in packMountEquip.Keys)
					{
						int index = (int)key;
						EquipVO vo = packMountEquip[index] as EquipVO;
						if (vo.color == i)
						{
							indexList.Add(vo.index);
							if (indexList.Count == 5)
							{
								break;
							}
						}
					}
					if (indexList.Count == 5)
						break;
				}
			}
			// A shortfall shows a message and places nothing, so the slots never hold a partial
			// automatic fill.
			if (compoundIndexList.Count + indexList.Count < 5)
				OperateAlert.getInstance().show(LanUtil.getValue(110918));
			else
			{
				//放入材料
				for (int i = 0; i < 5; i++)
				{
					if (compoundImagList[i].Value == null)
					{
						//放入材料
						int index = indexList[0];
						compoundImagList[i].Value = packMountEquip[index] as EquipVO;
						compoundIndexList.Add(index);

						//隐藏 放入文字
						lblPutInList[i].gameObject.SetActive(false);

						//从背包和装备列表中移除
						packMountEquip.Remove(index);
						indexList.Remove(indexList[0]);
					}
				}

				setDragListdata();
			}
		}
	}

	/// <summary>
	/// Takes an item out of its slot: the result item only clears slot 5 and refetches the pack,
	/// while a material returns to packMountEquip and its "put in" label shows again.
	/// </summary>
	internal void putOut(EquipVO vo)
	{
		if (compoundImagList[5].Value == vo)
		{
			compoundImagList[5].Value = null;
			packMountEquip = MountEquipUtil.getPackMountEquip();
		}

		for (int i = 0; i < 5; i++)
		{
			if (compoundImagList[i].Value == vo)
			{
				compoundImagList[i].Value = null;
				compoundIndexList.Remove(vo.index);

				//使放入文字显示
				lblPutInList[i].gameObject.SetActive(true);

				//加入材料列表
				packMountEquip.Add(vo.index, vo);
				break;
			}
		}

		setDragListdata();
	}

	/// <summary>
	/// Starts the result animation: one effect per material slot, with easy put-in disabled until
	/// the result item is shown.
	/// </summary>
	internal void compoundFinish(int id)
	{
		compoundItemId = id;
		for (int i = 0; i < 5; i++)
		{
			UIEffect effect = UICreate.createEffect(content, UrlManager.ModelPath("GUI_CW_combine", "effects/pet"), position[i, 0], position[i, 1]);
			effectList.Add(effect);
		}
		btnEasyPutIn.enable = false;
		StartCoroutine(showCompound());
	}

	/// <summary>
	/// After 0.1 s the material slots and index list are cleared, then every effect moves to the
	/// result slot in 0.5 s, each calling showCompoundItem when it arrives.
	/// </summary>
	private IEnumerator showCompound()
	{
		yield return new WaitForSeconds(0.1f);
		for (int i = 0; i < 5; i++)
		{
			compoundImagList[i].Value = null;
			lblPutInList[i].gameObject.SetActive(true);
		}
		compoundIndexList.Clear();
		for (int i = 0; i < 5; i++)
		{
			iTween.MoveTo(effectList[i].gameObject, iTween.Hash("position", new Vector3(position[5, 0], position[5, 1]), "time", 0.5f, "islocal", true, "easeType", iTween.EaseType.easeInSine, "oncomplete", "showCompoundItem", "oncompletetarget", this.gameObject));
		}
	}

	private void showCompoundItem()
	{
		// All five tweens call this; the first call clears effectList, so the later calls return
		// here.
		if (effectList.Count == 0) return;
		btnEasyPutIn.enable = true;
		// The new item is found in the bag by its id and shown in slot 5, where putIn, easyPutIn
		// or putOut later clear it.
		EquipVO vo = PackListUtil.getInstance().getVoInBag(compoundItemId.ToString()) as EquipVO;
		compoundImagList[5].Value = vo;

		//销毁特效
		for (int i = 0; i < 5; i++)
		{
			Destroy(effectList[i].gameObject, 0.2f);
		}
		effectList.Clear();
		compoundIndexList.Clear();
	}

	//找出合成材料的颜色
	private int compoundColor()
	{
		// Color of the first filled slot, slot 5 included; -1 when every slot is empty.
		foreach (EquipImage img in compoundImagList)
		{
			if (img.Value != null) return (img.Value as EquipVO).color;
		}
		return -1;
	}

	/// <summary>
	/// Removes the mediator by name, cleans the atlas background and shows the mount model again
	/// before the base teardown.
	/// </summary>
	public override void destroy()
	{
		AppFacade.getInstance().RemoveMediator("MECompoundMediator");
		for (int i = 0; i < cleanList.Count; i++)
		{
			cleanList[i].Clean();
		}
		for (int i = 0; i < cleanGridList.Count; i++)
		{
			cleanGridList[i] = null;
		}
		if (MountEquipWindow.instance != null)
		{
			MountEquipWindow.instance.setModelVissible(true);
		}
		cleanList.Clear();
		cleanGridList.Clear();
		base.destroy();
	}
}
/// <summary>
/// A lazily created single popup that lists suit bonuses for the lowest color among the equipped
/// items and, below it, the bonuses of the next color.
/// </summary>
internal class MESuitPropPanel : MonoBehaviour
{
	private UISprite bg;
	private UILabel lblProperty;
	private UIPanel uiPanel;
	private int currColorSuitNum = 0;
	private int nextColorSuitNum = 0;
	private int nextColorPlustSuitNum = 0;
	/// <summary>
	/// Starts at 6 and is lowered to the smallest equipped color in setData; with nothing equipped
	/// it stays 6.
	/// </summary>
	private int color = 6;

	private static MESuitPropPanel instance;

	public static MESuitPropPanel getInstance()
	{
		if (instance == null)
		{
			GameObject go = UICreate.createGameObject(DataUtils.getWindowUIGo, 0, 0, 0);
			instance = go.AddComponent<MESuitPropPanel>();
			go.name = "MESuitPropPanel";
		}
		return instance;
	}

	private List<object> allList;
	private List<object> currList;
	private List<object> nextList;

	void Start()
	{
		gameObject.transform.localScale = Vector3.one;
		transform.localPosition = new Vector3(-242, 100, -800);
		uiPanel = gameObject.AddComponent<UIPanel>();
		uiPanel.depth = PopupUtil.getNewDepth();
		uiPanel.renderQueue = UIPanel.RenderQueue.StartAt;
		// The panel renders from queue 3400 at a new popup depth so it draws above the windows
		// beneath it.
		uiPanel.startingRenderQueue = 3400;

		// A 2000 by 1000 collider catches a click anywhere, and dispose then destroys the panel;
		// getInstance builds a new one on the next call.
		BoxCollider box = gameObject.AddComponent<BoxCollider>();
		box.size = new Vector3(2000, 1000, 0);
		box.center = new Vector3(200, -200, 0);
		UIEventListener.Get(gameObject).onClick = dispose;
		InitUI();
		setData();
	}

	void InitUI()
	{
		bg = UICreate.createUISprite(gameObject, "defaultBaseboard0", 0, 0);
		bg.name = "Bg";
		bg.pivot = UIWidget.Pivot.TopLeft;
		bg.depth = 0;
		bg.transform.localPosition = new Vector3(0, 0, 1f);
		bg.SetDimensions(250, 271);
		//套装属性
		UILabel lblTitle = UICreate.createColorLabel(gameObject, LanUtil.getValue(110928),
							54, -26, 100, 30, 20);
		lblTitle.name = "lblTitle";
		lblTitle.fontSize = 24;
		//属性列表
		lblProperty = UICreate.createLabel(gameObject, "", 0, 0, 100, 30, 20);
		lblProperty.name = "lblProperty";
		lblProperty.effectStyle = UILabel.Effect.None;
		lblProperty.spacingY = 3;
		lblProperty.pivot = UIWidget.Pivot.TopLeft;
		lblProperty.transform.localPosition = new Vector3(23, -45);

	}


	/// <summary>
	/// Finds the lowest equipped color and counts the equipped items above it, then reads the suit
	/// config, where list color-1 holds the bonuses of a color.
	/// </summary>
	public void setData()
	{
		foreach (object o in MountEquipUtil.mountEquipDic.Values)
		{
			if (color > (o as EquipVO).color)
				color = (o as EquipVO).color;
		}
		foreach (object o in MountEquipUtil.mountEquipDic.Values)
		{
			if ((o as EquipVO).color == color)
				currColorSuitNum++;
			if ((o as EquipVO).color == color + 1)
				nextColorSuitNum++;
		}

		foreach (object o in MountEquipUtil.mountEquipDic.Values)
		{
			if ((o as EquipVO).color > color)
				nextColorPlustSuitNum++;
		}

		foreach (object o in MountEquipUtil.mountEquipDic.Values)
		{
			if ((o as EquipVO).color == color)
				currColorSuitNum++;
			if ((o as EquipVO).color == color + 1)
				nextColorSuitNum++;
		}

		allList = JsonUtil.getMiniObject(MountEvolutionConfig.getConfig(),
				"mountEquipsuit") as List<object>;

		setCurrProperty();
		// With color 6 there is no next tier, so only the current section is shown; otherwise the
		// background and position grow for the second section.
		if (color == 6) return;
		// allList[color] is the tier after the current one; e.g. lowest color 3 uses allList[2]
		// for the current tier and allList[3] for the next.
		nextList = allList[color] as List<object>;
		bg.SetDimensions(250, 450);
		transform.localPosition = new Vector3(-242, 200, -800);
		addNextProperty();


	}

	private void setCurrProperty()
	{
		int equippedCount = MountEquipUtil.mountEquipDic.Values.Count;

		// The equipped count is green only with eight pieces, red otherwise; with none equipped
		// the tier-1 bonuses are shown.
		string colorStr = (equippedCount == 8 ? "00ff00" : "ff0000");
		int colorNum = equippedCount == 0 ? 1 : color;
		// Entries 0 to 6 of a tier are the seven stat values printed in the fixed order below.
		currList = allList[colorNum - 1] as List<object>;
		lblProperty.text = LanUtil.StringProfile("[563311][404040][b]",
										LanUtil.getValue(110712),
										LanUtil.getValue(107015 + colorNum),
										string.Format(LanUtil.getValue(110929), colorStr, equippedCount),
										"[/b]\n  ",
										LanUtil.getValue(104902) + "+" + currList[0],
										"\n  ",
										LanUtil.getValue(104903) + "+" + currList[1],
										"\n  ",
										LanUtil.getValue(104904) + "+" + currList[2],
										"\n  ",
										LanUtil.getValue(104907) + "+" + currList[3],
										"\n  ",
										LanUtil.getValue(104908) + "+" + currList[4],
										"\n  ",
										LanUtil.getValue(104905) + "+" + currList[5],
										"\n  ",
										LanUtil.getValue(104906) + "+" + currList[6],
										"\n\n[-]");
	}

	private void addNextProperty()
	{
		lblProperty.text += LanUtil.StringProfile("[563311][404040][b]",
												 LanUtil.getValue(110713),
												 LanUtil.getValue(107015 + color + 1),
												 string.Format(LanUtil.getValue(110929), "ff0000", nextColorPlustSuitNum),
												 "[/b]\n  ",
												 LanUtil.getValue(104902) + "+" + nextList[0],
												 "\n  ",
												 LanUtil.getValue(104903) + "+" + nextList[1],
												 "\n  ",
												 LanUtil.getValue(104904) + "+" + nextList[2],
												 "\n  ",
												 LanUtil.getValue(104907) + "+" + nextList[3],
												 "\n  ",
												 LanUtil.getValue(104908) + "+" + nextList[4],
												 "\n  ",
												 LanUtil.getValue(104905) + "+" + nextList[5],
												 "\n  ",
												 LanUtil.getValue(104906) + "+" + nextList[6],
												 "\n[-]");
	}
	private void dispose(GameObject go)
	{
		Destroy(gameObject);
	}
}
