using System.Collections.Generic;
using UnityEngine;
using AssemblyCSharp;

/// <summary>
/// Magic tower: the floors down the left (one button per floor of the tower dungeon), and for the
/// floor picked its recommended power, level needed and awards, with a button to the team screen.
/// </summary>
public class MagicTowerWindow : Window
{
	public static MagicTowerWindow Instance;

	private const int CONFIG_ID = 28100;

	public MagicLeftPanel magicLeftPanel;
	private MagicTowerMediator mediator;
	private UILabel powerLabel;
	private UILabel levelLabel;
	private List<ToolImage> awardImages = new List<ToolImage>();
	private Button challengeBtn;

	protected override void OnStart()
	{
		Instance = this;
		setSize(978, 510);
		gameObject.name = "MagicTower";
		mediator = new MagicTowerMediator(this);
		AppFacade.getInstance().RegisterMediator(mediator);

		magicLeftPanel = UICreate.create<MagicLeftPanel>(content, 20, -20, 0);
		magicLeftPanel.name = "magicLeftPanel";
		List<object> levels = JsonUtil.getMiniObject(ConfigManager.getInstance().getMiniJson("fuben"), CONFIG_ID + ".level") as List<object>;
		magicLeftPanel.init(levels == null ? 0 : levels.Count, onFloorClick);

		powerLabel = UICreate.createLabel(content, "", 450, -60, 100, 30, 20);
		powerLabel.name = "powerLabel";
		levelLabel = UICreate.createLabel(content, "", 450, -100, 100, 30, 20);
		levelLabel.name = "levelLabel";

		challengeBtn = UICreate.createButton(content, "", 0, 0, 125, 60, 24);
		challengeBtn.name = "challengeBtn";
		challengeBtn.setLocation(700, -400, -10);
		challengeBtn.onClick = onChallenge;

		if (magicLeftPanel.floorCount > 0)
			onFloorClick(0);
	}

	private void onFloorClick(int floor)
	{
		magicLeftPanel.select(floor);
		AppFacade.getInstance().SendNotification("sGetWindowInfo", floor);
	}

	/// <summary>The floor's info, worked out from the config by the proxy.</summary>
	public void SetData(TowerVO vo)
	{
		if (vo == null || powerLabel == null)
			return;
		powerLabel.text = vo.power.ToString();
		levelLabel.text = vo.needLevel;
		for (int i = 0; i < awardImages.Count; i++)
		{
			awardImages[i].Clean();
			Destroy(awardImages[i].gameObject);
		}
		awardImages.Clear();
		if (vo.awardList == null)
			return;
		for (int i = 0; i < vo.awardList.Count; i++)
		{
			ToolVO tool = MoreUtil.getVoById(JsonUtil.getString(vo.awardList[i], "0"));
			tool.counts = JsonUtil.getInt(vo.awardList[i], "1");
			ToolImage image = UICreate.create<ToolImage>(content, 470 + i * 82, -200, 0);
			image.name = "award" + i;
			image.setSize(PackUtil.packImageWidth, PackUtil.packImageHeight);
			image.cellType = CellType.Cell_Prop;
			image.Value = tool;
			awardImages.Add(image);
		}
	}

	private void onChallenge(GameObject go)
	{
		AppFacade.getInstance().SendNotification("sFuBenTeam");
	}

	/// <summary>Hides the window while the team screen is over it, and shows it again after.</summary>
	public void SetShow(bool isShow)
	{
		gameObject.SetActive(isShow);
		if (bg != null)
			bg.gameObject.SetActive(isShow);
		if (frameGo != null)
			frameGo.SetActive(isShow);
	}

	public override void destroy()
	{
		if (mediator != null)
		{
			AppFacade.getInstance().RemoveMediator(mediator.MediatorName);
			mediator = null;
		}
		for (int i = 0; i < awardImages.Count; i++)
			awardImages[i].Clean();
		awardImages.Clear();
		Instance = null;
		base.destroy();
	}
}

/// <summary>
/// The floor buttons of the magic tower; the floor picked carries the button effect, which is
/// turned off while another screen (the shop) is over the tower.
/// </summary>
public class MagicLeftPanel : MonoBehaviour
{
	public delegate void FloorCallback(int floor);

	public int floorCount;
	private List<Button> floorBtns = new List<Button>();
	private FloorCallback onFloor;
	private int selected = -1;
	private bool effectOn = true;

	public void init(int count, FloorCallback callback)
	{
		floorCount = count;
		onFloor = callback;
		for (int i = 0; i < count; i++)
		{
			Button btn = UICreate.createButton(gameObject, (i + 1).ToString(), 0, 0, 125, 60, 24);
			btn.name = "floor" + i;
			btn.setLocation(80, -40 - i * 70, -1);
			btn.onClick = onClick;
			floorBtns.Add(btn);
		}
	}

	private void onClick(GameObject go)
	{
		int floor = floorBtns.FindIndex(b => b.gameObject == go);
		if (floor >= 0 && onFloor != null)
			onFloor(floor);
	}

	public void select(int floor)
	{
		selected = floor;
		SetEffect(effectOn);
	}

	public void SetEffect(bool isShow)
	{
		effectOn = isShow;
		for (int i = 0; i < floorBtns.Count; i++)
			floorBtns[i].setEffect(isShow && i == selected);
	}
}
