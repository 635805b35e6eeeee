using UnityEngine;
using AssemblyCSharp;

/// <summary>
/// The combo counter over the main screen; one at a time. The peak battle bar hides it while its
/// scene lasts and resets it when the player leaves.
/// </summary>
public class BatterPanel : MonoBehaviour
{
	private static BatterPanel instance;

	private UILabel lblCount;
	private int count;

	public static BatterPanel Instance
	{
		get
		{
			if (instance == null)
			{
				GameObject go = UICreate.createGameObject(DataUtils.getMainUIGo, 0, 0, 0);
				go.name = "BatterPanel";
				instance = go.AddComponent<BatterPanel>();
			}
			return instance;
		}
	}

	void Start()
	{
		lblCount = UICreate.createLabel(gameObject, "", 0, 0, 100, 30, 20);
		lblCount.name = "lblCount";
		lblCount.pivot = UIWidget.Pivot.Center;
		showCount();
	}

	/// <summary>Clears the count and shows or hides the panel.</summary>
	public void Reset(bool isShow)
	{
		count = 0;
		showCount();
		gameObject.SetActive(isShow);
	}

	private void showCount()
	{
		if (lblCount != null)
			lblCount.text = count > 0 ? count.ToString() : "";
	}

	void OnDestroy()
	{
		if (instance == this)
			instance = null;
	}
}
