using UnityEngine;
using AssemblyCSharp;

/// <summary>
/// Dice of the trial task: the button asks the server for a roll and the reply shows the value
/// thrown.
/// </summary>
public class TrialsDicePanel : MonoBehaviour
{
	public static TrialsDicePanel instance;

	private UILabel valueLabel;
	private Button rollBtn;

	public TrialsDicePanel()
	{
		instance = this;
	}

	void Start()
	{
		gameObject.name = "TrialsDicePanel";
		transform.localScale = Vector3.one;
		valueLabel = UICreate.createLabel(gameObject, "", 0, 40, 100, 30, 24);
		valueLabel.name = "valueLabel";
		valueLabel.pivot = UIWidget.Pivot.Center;
		rollBtn = UICreate.createButton(gameObject, "", 0, 0, 125, 60, 24);
		rollBtn.name = "rollBtn";
		rollBtn.setLocation(0, -30, -1);
		rollBtn.onClick = onRoll;
	}

	private void onRoll(GameObject go)
	{
		rollBtn.enable = false;
		(AppFacade.getInstance().RetrieveProxy(TaskProxy.NAME) as TaskProxy).sDice();
	}

	/// <summary>The value thrown, from the server.</summary>
	public void roll(int value)
	{
		if (valueLabel != null)
			valueLabel.text = value.ToString();
		if (rollBtn != null)
			rollBtn.enable = true;
	}

	void OnDestroy()
	{
		if (instance == this)
			instance = null;
	}
}
