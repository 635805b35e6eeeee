using UnityEngine;
using AssemblyCSharp;

/// <summary>
/// Ranking board of the rank dungeons (the brawl and the two beast fields): the scene name over a
/// board. fubenPanel builds it in the dungeon panel; FubenRankUtil shows and hides it.
/// </summary>
public class FubenRankPanel : FubenSidePanel
{
	public static FubenRankPanel instance;

	public FubenRankPanel()
	{
		instance = this;
	}

	public static FubenRankPanel getInstance()
	{
		if (instance == null)
		{
			instance = UICreate.create<FubenRankPanel>(DataUtils.getMainPanelGo, 0, 0, 0);
			instance.gameObject.name = "FubenRankPanel";
		}
		return instance;
	}

	void Start()
	{
		createRankBoard();
	}

	public void show(bool isShow)
	{
		gameObject.SetActive(isShow);
	}

	public void dispose()
	{
		if (instance == this)
			instance = null;
	}

	protected override void OnDestroy()
	{
		base.OnDestroy();
		if (instance == this)
			instance = null;
	}
}
