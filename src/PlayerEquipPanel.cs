using System.Collections.Generic;
using UnityEngine;
using AssemblyCSharp;

/// <summary>
/// Equipment list beside the forge windows: a worn tab and a bag tab (showType 1 worn only, 2 bag
/// only, 3 both), filled through PlayerEquipMediator. type tells the lists which operation the
/// owning window does.
/// </summary>
public class PlayerEquipPanel : MonoBehaviour
{
	public static HandleType type;
	/// <summary>Depth for the lists; 0 lets them take a new popup depth.</summary>
	public static int listDepth = 0;
	/// <summary>For resolve the lists only refill while this is set.</summary>
	public static bool isRefreshData = false;

	public int showType = 3;
	/// <summary>Tab opened first when both tabs are shown: 0 worn, 1 bag.</summary>
	public int selectIndex = 0;

	private TabbedPane tabbedPane;
	private PlayerEquipMediator mediator;
	private EquipOnBody bodyPanel;
	private EquipOnPack packPanel;
	private List<object> bodyData;
	private List<object> packData;

	void Start()
	{
		transform.localScale = Vector3.one;
		mediator = new PlayerEquipMediator(this);
		AppFacade.getInstance().RegisterMediator(mediator);

		GameObject go = UICreate.createGameObject(gameObject, 0, 0, 0);
		go.name = "equipTabbedPane";
		tabbedPane = go.AddComponent<TabbedPane>();
		tabbedPane.needDispose = false;
		if (showType != 2)
			tabbedPane.appendTab<EquipOnBody>();
		if (showType != 1)
			tabbedPane.appendTab<EquipOnPack>();
		tabbedPane.selectedIndex = showType == 3 ? Mathf.Clamp(selectIndex, 0, 1) : 0;
	}

	void Update()
	{
		findPanels();
		if (bodyData != null && bodyPanel != null && bodyPanel.dragList != null)
		{
			bodyPanel.RefreshData(bodyData);
			bodyData = null;
		}
		if (packData != null && packPanel != null && packPanel.dragList != null)
		{
			packPanel.RefreshData(packData);
			packData = null;
		}
	}

	private void findPanels()
	{
		if (tabbedPane == null)
			return;
		for (int i = 0; i < 2; i++)
		{
			GameObject go = tabbedPane.getPanelByIndex(i);
			if (go == null)
				continue;
			if (bodyPanel == null)
				bodyPanel = go.GetComponent<EquipOnBody>();
			if (packPanel == null)
				packPanel = go.GetComponent<EquipOnPack>();
		}
	}

	/// <summary>The worn list from EquipOnBody.GetEquipOnBody, through the mediator.</summary>
	public void SetBodyEquipData(object body)
	{
		bodyData = body as List<object>;
		Update();
	}

	/// <summary>The bag list from EquipOnPack.GetEquipOnPack, through the mediator.</summary>
	public void SetPackEquipData(object body)
	{
		packData = body as List<object>;
		Update();
	}

	/// <summary>Asks the open tab for its list again, after an operation changed an item.</summary>
	public void RefreshData()
	{
		findPanels();
		if (tabbedPane == null)
			return;
		GameObject go = tabbedPane.getPanelByIndex(tabbedPane.selectedIndex);
		if (go == null)
			return;
		PlayerEquipBase panel = go.GetComponent<PlayerEquipBase>();
		if (panel != null)
			panel.init();
	}

	public void dispose()
	{
		if (mediator != null)
		{
			// The next forge window's panel may already hold the name: the old window closes after it opens.
			if (AppFacade.getInstance().RetrieveMediator(mediator.MediatorName) == mediator)
				AppFacade.getInstance().RemoveMediator(mediator.MediatorName);
			mediator = null;
		}
		findPanels();
		if (bodyPanel != null)
			bodyPanel.dispose();
		if (packPanel != null)
			packPanel.dispose();
		bodyPanel = null;
		packPanel = null;
		PlayerEquipBase.selectCell = null;
		PlayerEquipBase.selectIndex = -1;
		isRefreshData = false;
		Destroy(gameObject);
	}

	public static bool IsCanIntensify(EquipVO vo)
	{
		return vo != null && vo.intensifyLevel < IntensifyConfig.intensifyMax;
	}

	public static bool IsCanUpgrade(EquipVO vo)
	{
		return vo != null && UpgradeEquipWindow.isCanUpgrade(vo);
	}

	public static bool isCanInlay(EquipVO vo)
	{
		return vo != null && InlayWindow.instance != null && InlayWindow.instance.canInlay(vo);
	}

	/// <summary>Purple gear (colour 4) goes up to orange.</summary>
	public static bool isCanToOrange(EquipVO vo)
	{
		return vo != null && vo.color == 4;
	}

	/// <summary>Orange gear (colour 5) of level 50 or more refines to red.</summary>
	public static bool isCanToFine(EquipVO vo)
	{
		return vo != null && vo.color == 5 && vo.use_lvl >= 50;
	}

	/// <summary>Red gear (colour 6) of level 80 or more tempers to gold.</summary>
	public static bool isCanToGold(EquipVO vo)
	{
		return vo != null && vo.color == 6 && vo.use_lvl >= 80;
	}
}
