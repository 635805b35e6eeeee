using System.Collections.Generic;
using UnityEngine;
using AssemblyCSharp;

/// <summary>
/// Team tab of the side panel: one line per member (name and level) and a button to create a team
/// or to leave it, shown again when the team changes. content is shared, so other panels can borrow
/// it.
/// </summary>
public class TeamPanel
{
	public static GameObject content;

	private List<UILabel> memLabels = new List<UILabel>();
	private Button createBtn;
	private Button exitBtn;

	public TeamPanel(GameObject parent)
	{
		content = UICreate.createGameObject(parent, 0, 0, 0);
		content.name = "teamPanel";
		content.transform.localScale = Vector3.one;

		createBtn = UICreate.createButton(content, "", 0, 0, 125, 60, 24);
		createBtn.name = "createTeamBtn";
		createBtn.setLocation(60, -200, -1);
		createBtn.onClick = onCreate;

		exitBtn = UICreate.createButton(content, "", 0, 0, 125, 60, 24);
		exitBtn.name = "exitTeamBtn";
		exitBtn.setLocation(60, -200, -1);
		exitBtn.onClick = onExit;

		content.SetActive(false);
		AppFacade.getInstance().RegisterMediator(new TeamPanelMediator(this));
	}

	public void setLocation(int x, int y, int z = 0)
	{
		content.transform.localPosition = new Vector3(x, y, z);
	}

	public void setVisible(bool isVisible)
	{
		content.SetActive(isVisible);
		if (isVisible)
		{
			refresh();
			AppFacade.getInstance().SendNotification("sTeamInfo");
		}
	}

	/// <summary>Rebuilds the member lines from the player's team.</summary>
	public void refresh()
	{
		for (int i = 0; i < memLabels.Count; i++)
			Object.Destroy(memLabels[i].gameObject);
		memLabels.Clear();

		TeamVo team = PlayerData.getInstance().data.teamVo;
		List<TeamMemVo> mems = team.hasTeam ? team.mems : null;
		if (mems != null)
		{
			for (int i = 0; i < mems.Count; i++)
			{
				if (mems[i] == null)
					continue;
				UILabel label = UICreate.createLabel(content, mems[i].name + "  " + mems[i].lv, -60, -20 - i * 40, 100, 30, 20);
				label.name = "member" + i;
				memLabels.Add(label);
			}
		}
		createBtn.gameObject.SetActive(!team.hasTeam);
		exitBtn.gameObject.SetActive(team.hasTeam);
	}

	private void onCreate(GameObject go)
	{
		AppFacade.getInstance().SendNotification("sCreateTeam");
	}

	private void onExit(GameObject go)
	{
		AppFacade.getInstance().SendNotification("sExitTeam");
	}
}
