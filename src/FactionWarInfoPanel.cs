using UnityEngine;
using AssemblyCSharp;

/// <summary>
/// Side panel of the faction war scene, at the top left of the main screen: the scene name over a
/// board. FubenRankUtil shows it while the scene's dungeon panel index asks for it and disposes it
/// after.
/// </summary>
public class FactionWarInfoPanel : FubenSidePanel
{
	public static FactionWarInfoPanel thisInstance;

	public FactionWarInfoPanel()
	{
		thisInstance = this;
	}

	public static FactionWarInfoPanel getInstance()
	{
		if (thisInstance == null)
		{
			int x = (int)MainPanel.topLeft.transform.localPosition.x - 4;
			int y = (int)MainPanel.topLeft.transform.localPosition.y - 115;
			thisInstance = UICreate.create<FactionWarInfoPanel>(DataUtils.getMainPanelGo, x, y, 0);
			thisInstance.gameObject.name = "FactionWarInfoPanel";
		}
		return thisInstance;
	}

	void Start()
	{
		createRankBoard();
	}

	/// <summary>False disposes the panel; true keeps the one getInstance made.</summary>
	public void show(bool isShow)
	{
		if (!isShow)
			dispose();
	}

	public void dispose()
	{
		Destroy(gameObject);
		thisInstance = null;
	}
}
