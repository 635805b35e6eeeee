using System.Collections.Generic;
using UnityEngine;
using AssemblyCSharp;

/// <summary>
/// The player's side of the bag screen: the twelve worn slots around the turning model and the
/// combat power above it. Slot i (1 to 12) shows PlayerInfoUtil.equipList[i].
/// </summary>
public class PlayerInfoPanel : MonoBehaviour
{
	public static PlayerInfoPanel instance;

	public int imageType = -1;

	private List<EquipImage> imageArr;
	private RotationPlayer playerModel;
	private UILabel forceLabel;

	/// <summary>One x,y pair per slot, slot number minus one.</summary>
	private float[,] btnPos = new float[,]{{14,5},{14,-82},{14,-169},{14,-256},{14,-341},
										   {113,-341},
										   {363,5},{363,-341},{363,-256},{363,-169},{363,-82},
										   {267,-341}};

	public PlayerInfoPanel()
	{
		instance = this;
	}

	void Start()
	{
		transform.localScale = Vector3.one;
		createChildren();
		refreshList();
		changeModel();
		updateForce();
	}

	private void createChildren()
	{
		imageArr = new List<EquipImage>();
		for (int i = 1; i <= 12; i++)
		{
			GameObject imageObj = new GameObject();
			EquipImage equipImage = imageObj.AddComponent<EquipImage>();
			imageObj.name = "equipImage" + i;
			imageObj.layer = gameObject.layer;
			imageObj.transform.parent = gameObject.transform;
			equipImage.setSize(PackUtil.packImageWidth, PackUtil.packImageHeight);
			equipImage.setLocation(btnPos[i - 1, 0], btnPos[i - 1, 1], 0);
			equipImage.setPackImageDepth(5);
			equipImage.cellType = imageType;
			equipImage.ShowSingleGrid = false;
			imageArr.Add(equipImage);
		}

		UISprite leftBg = UICreate.createUISprite(gameObject, "defaultBaseboard1", 189, -170, null, null);
		leftBg.SetDimensions(464, 465);
		leftBg.name = "leftBg";
		leftBg.depth = 1;

		UISprite playerAttack = UICreate.createUISprite(gameObject, "playerAttackBoard", 200, 5, null, null);
		playerAttack.SetDimensions(244, 46);
		playerAttack.depth = 1;

		forceLabel = UICreate.createLabel(gameObject, "", 0, 0, 100, 30, 22);
		forceLabel.name = "forceLabel";
		forceLabel.pivot = UIWidget.Pivot.Center;
		forceLabel.transform.localPosition = new Vector3(210, 5, 0);
		forceLabel.depth = 3;
	}

	/// <summary>Fills every slot again from the worn list.</summary>
	public void refreshList()
	{
		if (imageArr == null)
			return;
		for (int i = 1; i <= 12; i++)
			updateEquip(i);
	}

	/// <summary>Fills slot index (1 to 12) from the worn list, or empties it.</summary>
	public void updateEquip(int index)
	{
		if (imageArr == null || index < 1 || index > imageArr.Count)
			return;
		EquipVO vo;
		PlayerInfoUtil.equipList.TryGetValue(index, out vo);
		imageArr[index - 1].Value = vo;
	}

	/// <summary>During an upgrade's cast effect the slot is shown empty; checkEffect refills it.</summary>
	public void upgradeEffect2(int index)
	{
		if (imageArr == null || index < 1 || index > imageArr.Count)
			return;
		imageArr[index - 1].Value = null;
	}

	public void updateForce()
	{
		if (forceLabel != null)
			forceLabel.text = PlayerData.getInstance().data.fighting.ToString();
	}

	/// <summary>Rebuilds the model from the player's worn gear, fashion, wing and artifact.</summary>
	public void changeModel()
	{
		if (imageArr == null)
			return;
		UsData data = new UsData();
		data.cid = PlayerData.getInstance().data.cid;
		data.srcCid = PlayerData.getInstance().data.srcCid;
		data.category = PlayerData.getInstance().data.category;
		data.nickname = "";
		data.hp = 1;
		data.kind = AnKind.USER;
		data.IsUI = true;
		data.fashionList = PlayerData.getInstance().data.fashionList;
		data.equipList = PlayerData.getInstance().data.equipList;
		data.wingId = PlayerData.getInstance().data.wingId;
		data.wingLvl = PlayerData.getInstance().data.wingLvl;
		data.talismanId = PlayerData.getInstance().data.talismanId;
		data.talismanGrade = PlayerData.getInstance().data.talismanGrade;
		data.masterpiece = PlayerData.getInstance().data.masterpiece;
		data.spoorId = PlayerData.getInstance().data.spoorId;
		data.career = PlayerData.getInstance().data.career;
		if (playerModel == null)
		{
			playerModel = new RotationPlayer(gameObject, "", data);
			playerModel.setLocation(192, -275, -260);
		}
		playerModel.updateModel(data);
	}

	/// <summary>After equipment id was refined, its slot shows the refined item.</summary>
	public void RefineEffect(int id)
	{
		foreach (KeyValuePair<int, EquipVO> pair in PlayerInfoUtil.equipList)
		{
			if (pair.Value != null && pair.Value.id == id.ToString())
				updateEquip(pair.Key);
		}
	}

	public void dispose()
	{
		if (imageArr != null)
		{
			for (int i = 0; i < imageArr.Count; i++)
				imageArr[i].Clean();
			imageArr = null;
		}
		if (playerModel != null)
		{
			playerModel.destroy();
			playerModel = null;
		}
		if (instance == this)
			instance = null;
	}
}
