using UnityEngine;
using Proto;
using AssemblyCSharp;

/// <summary>
/// Side panel of the faction siege scenes: the scene name over a board. FuBenProxy hands it the
/// scene's push; the exit button it names is shown by FuBenUtil.
/// </summary>
public class FactionSiegeActionScenePanel : FubenSidePanel
{
	private static FactionSiegeActionScenePanel instance;

	public static FactionSiegeActionScenePanel Instance
	{
		get { return instance; }
	}

	private Proto80401401 data;

	public FactionSiegeActionScenePanel()
	{
		instance = this;
	}

	void Start()
	{
		createBoard();
	}

	/// <summary>Keeps the last push of the scene.</summary>
	public void setData(Proto80401401 data)
	{
		this.data = data;
	}

	protected override void OnDestroy()
	{
		base.OnDestroy();
		if (instance == this)
			instance = null;
	}
}
