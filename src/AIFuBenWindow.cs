using UnityEngine;
using AssemblyCSharp;

/// <summary>
/// The timed challenge dungeon: today's dungeon, the fastest clear and who made it, the player's
/// own best and rank, a start button for each of the four difficulties, and the team and ranking
/// buttons. AIFuBenMediator calls setData when the panel info arrives.
/// </summary>
public class AIFuBenWindow : Window
{
	private const int MODEL_COUNT = 4;

	private UILabel todayLabel;
	private UILabel bestLabel;
	private UILabel bestNameLabel;
	private UILabel myBestLabel;
	private UILabel myRankLabel;
	private Button[] modelButtons = new Button[MODEL_COUNT];
	private Button teamButton;
	private Button rankButton;

	protected override void OnStart()
	{
		setSize(978, 510);
		gameObject.name = "aiFuBen";
		AppFacade.getInstance().RegisterMediator(new AIFuBenMediator(this));
		initUI();
		AppFacade.getInstance().SendNotification("S_AIFUBEN_INFO", AIFuBenData.getInstance().teamFlag);
	}

	private void initUI()
	{
		UICreate.createUISprite(content, "defaultBaseboard6", 489, -230).SetDimensions(930, 420);

		todayLabel = createLabel("todayLabel", 40, -20);
		bestLabel = createLabel("bestLabel", 40, -70);
		bestNameLabel = createLabel("bestNameLabel", 40, -110);
		myBestLabel = createLabel("myBestLabel", 40, -160);
		myRankLabel = createLabel("myRankLabel", 40, -200);

		for (int i = 0; i < MODEL_COUNT; i++)
		{
			Button btn = UICreate.createButton(content, AIFuBenUtil.getModelStr(i), 560 + (i % 2) * 160, -100 - (i / 2) * 90, 140, 60, 24);
			btn.name = "model" + i;
			btn.onClick = onModel;
			modelButtons[i] = btn;
		}

		teamButton = UICreate.createButton(content, "", 640, -380, 125, 60, 24);
		teamButton.name = "teamButton";
		teamButton.onClick = onTeam;
		rankButton = UICreate.createButton(content, "", 800, -380, 125, 60, 24);
		rankButton.name = "rankButton";
		rankButton.onClick = onRank;

		setData();
	}

	private UILabel createLabel(string name, int x, int y)
	{
		UILabel label = UICreate.createLabel(content, "", x, y, 100, 30, 20);
		label.name = name;
		label.depth = 2;
		return label;
	}

	/// <summary>Shows what AIFuBenData holds; the proxy fills it before the mediator calls this.</summary>
	public void setData()
	{
		if (todayLabel == null)
			return;
		AIFuBenData data = AIFuBenData.getInstance();
		todayLabel.text = JsonUtil.getString(ConfigManager.getInstance().getMiniJson("seven_script_rank"), data.index + ".desc");
		// The difficulties are sent one-based, as the rank window reads them.
		bestLabel.text = AIFuBenUtil.getSocreTxt(data.best_pass_time, data.best_difficuty - 1);
		bestNameLabel.text = data.best_role_name == null ? "" : data.best_role_name;
		myBestLabel.text = AIFuBenUtil.getSocreTxt(data.mybest_pass_time, data.mybest_difficuty - 1);
		myRankLabel.text = AIFuBenUtil.getCurrRankTxt(data.mybest_rank_pos);
	}

	/// <summary>Starts the dungeon alone at the difficulty of the button (sent one-based).</summary>
	private void onModel(GameObject go)
	{
		for (int i = 0; i < MODEL_COUNT; i++)
		{
			if (modelButtons[i] != null && modelButtons[i].gameObject == go)
			{
				AIFuBenData.getInstance().model = i;
				AIFuBenData.getInstance().fubenID = AIFuBenUtil.getFuBenId(i);
				AppFacade.getInstance().SendNotification("S_AIFUBEN_SINGLE", i + 1);
			}
		}
	}

	private void onTeam(GameObject go)
	{
		AIFuBenData.getInstance().fubenID = AIFuBenUtil.getFuBenId(AIFuBenData.getInstance().model);
		AIFuBenUtil.openAIFuBenTeam(AIFuBenData.getInstance().model);
	}

	private void onRank(GameObject go)
	{
		AIFuBenUtil.openAIFuBenRank(AIFuBenData.getInstance().teamFlag == 0);
	}

	public override void destroy()
	{
		AppFacade.getInstance().RemoveMediator(AIFuBenMediator.NAME);
		base.destroy();
	}
}
