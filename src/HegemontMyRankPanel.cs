using UnityEngine;
using AssemblyCSharp;

/// <summary>
/// The player's own place in the hegemony brawl, shown over the main screen while the brawl's
/// ranking panel is up; one at a time.
/// </summary>
public class HegemontMyRankPanel : MonoBehaviour
{
	private static HegemontMyRankPanel instance;

	public static HegemontMyRankPanel getInstance()
	{
		if (instance == null)
		{
			GameObject parent = DataUtils.getMainUIGo;
			instance = parent != null ? UICreate.create<HegemontMyRankPanel>(parent, 0, 0, 0) : new GameObject().AddComponent<HegemontMyRankPanel>();
			instance.gameObject.name = "HegemontMyRankPanel";
		}
		return instance;
	}

	public void destroy()
	{
		if (instance == this)
			instance = null;
		Destroy(gameObject);
	}
}
