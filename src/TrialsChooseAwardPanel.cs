using UnityEngine;
using AssemblyCSharp;
using Proto;

/// <summary>
/// Award choice of the trial task: shows the item the server picked for the player.
/// </summary>
public class TrialsChooseAwardPanel : MonoBehaviour
{
	public static TrialsChooseAwardPanel instance;

	private ToolImage awardImage;

	public TrialsChooseAwardPanel()
	{
		instance = this;
	}

	void Start()
	{
		gameObject.name = "TrialsChooseAwardPanel";
		transform.localScale = Vector3.one;
		ensureImage();
	}

	private void ensureImage()
	{
		if (awardImage != null)
			return;
		awardImage = UICreate.create<ToolImage>(gameObject, 0, 0, 0);
		awardImage.name = "awardImage";
		awardImage.setSize(PackUtil.packImageWidth, PackUtil.packImageHeight);
		awardImage.cellType = CellType.Cell_Prop;
	}

	/// <summary>The chosen award, from the server.</summary>
	public void selectAward(ProtoItem item)
	{
		ensureImage();
		ToolVO vo = MoreUtil.getVoById(item.id.ToString());
		vo.counts = item.amount;
		vo.bind = item.bind;
		awardImage.Value = vo;
	}

	void OnDestroy()
	{
		if (instance == this)
			instance = null;
	}
}
