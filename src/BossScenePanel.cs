using UnityEngine;
using AssemblyCSharp;

/// <summary>
/// The boss scene's panel of the boss being fought: its name while it lives. The boss's head panel
/// names the boss as its blood changes and clears it at its death.
/// </summary>
public class BossScenePanel : MonoBehaviour
{
	public static BossScenePanel instance;

	private UISprite bg;
	private UILabel lblBoss;
	private long bossId;

	public BossScenePanel()
	{
		instance = this;
	}

	void Start()
	{
		bg = UICreate.createUISprite(gameObject, "infoBg", 0, 0);
		bg.SetDimensions(210, 60);
		bg.pivot = UIWidget.Pivot.TopLeft;
		lblBoss = UICreate.createLabel(gameObject, "", 0, 0, 100, 30, 20);
		lblBoss.name = "lblBoss";
		lblBoss.pivot = UIWidget.Pivot.Center;
		lblBoss.transform.localPosition = new Vector3(105, -30, 0);
		updateBossKillerInfoByBossID(bossId);
	}

	/// <summary>0 clears the panel; any other id shows that boss's name if it is in the scene.</summary>
	public void updateBossKillerInfoByBossID(long bossID)
	{
		bossId = bossID;
		if (lblBoss == null)
			return;
		ThingPlayer boss = bossID == 0 ? null : ThingUtil.getThingById(bossID);
		lblBoss.text = boss != null && boss.data != null ? boss.data.nickname : "";
	}

	void OnDestroy()
	{
		if (instance == this)
			instance = null;
	}
}
