using UnityEngine;
using AssemblyCSharp;

/// <summary>
/// The rank dungeons' countdown over the main screen; one at a time. Hiding the rank panels
/// removes it.
/// </summary>
public class FubenCountDownPanel : MonoBehaviour
{
	private static FubenCountDownPanel instance;

	public static FubenCountDownPanel getInstance()
	{
		if (instance == null)
		{
			instance = UICreate.create<FubenCountDownPanel>(DataUtils.getMainUIGo, 0, 0, 0);
			instance.gameObject.name = "FubenCountDownPanel";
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
