using UnityEngine;
using AssemblyCSharp;

/// <summary>
/// Link label under the mount and pet training panels (type 1 mount, 2 pet), placed and styled by
/// the panel that owns it.
/// </summary>
public class PetMaterialPanel : MonoBehaviour
{
	private int type;
	private UILabel descLabel;

	void Awake()
	{
		descLabel = UICreate.createLabel(gameObject, "", 0, 0, 100, 30, 20);
		descLabel.name = "materialDescLabel";
		descLabel.depth = 5;
	}

	public void setType(int type)
	{
		this.type = type;
		descLabel.name = "materialDescLabel" + type;
	}

	public void setVPositon(Vector3 pos)
	{
		descLabel.transform.localPosition = pos;
	}

	public void setColor(Color color)
	{
		descLabel.color = color;
	}

	public void setUnderLine(bool isUnderLine)
	{
		descLabel.text = isUnderLine ? "[u]" + descLabel.text.Replace("[u]", "").Replace("[/u]", "") + "[/u]" : descLabel.text.Replace("[u]", "").Replace("[/u]", "");
	}

	public void setEffectStyle(UILabel.Effect effect)
	{
		descLabel.effectStyle = effect;
	}

	public void dispose()
	{
		if (descLabel != null)
		{
			Destroy(descLabel.gameObject);
			descLabel = null;
		}
		Destroy(this);
	}
}
