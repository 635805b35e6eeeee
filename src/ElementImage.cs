/*
 * Represents one clickable element slot in the fight-soul panel. Start builds its grid frame,
 * level label and collider; setData fills the level text and adds the element sprite; a click
 * sends sSelectFightSoul with the stored ProtoFairyAct. The progress highlight is static, so every
 * slot shares it, and each click moves it onto the clicked slot. Sprites are gathered in cleanList
 * and cleaned on destroy.
 */
using AssemblyCSharp;
using Proto;
using System.Collections.Generic;
using UnityEngine;

public class ElementImage : MonoBehaviour
{
	private ProtoFairyAct data;

	private UIAtlasSimpleBg grid;

	/// <summary>
	/// Shared by all instances; only the first Start that finds it null creates it, and that
	/// instance adds it to its own cleanList.
	/// </summary>
	private static UIAtlasSimpleBg progress;

	private UIAtlasSimpleBg element;

	private GameObject effect;

	private UILabel lblLvl;

	private List<UIAtlasSimpleBg> cleanList = new List<UIAtlasSimpleBg>();

	private void Start()
	{
		grid = UICreate.createUIAtlasSimpleBg(base.gameObject, UrlManager.ModuleAtlasPath("fightSoul", "element_grid"), 0f, 0f, 1, 1);
		grid.depth = 2;
		cleanList.Add(grid);
		if (progress == null)
		{
			progress = UICreate.createUIAtlasSimpleBg(base.gameObject, UrlManager.ModuleAtlasPath("fightSoul", "progress"), 0f, 0f, 1, 1);
			progress.depth = 4;
			progress.transform.localScale = 1.27f * Vector3.one;
			cleanList.Add(progress);
		}
		BoxCollider boxCollider = base.gameObject.AddComponent<BoxCollider>();
		boxCollider.size = new Vector3(80f, 80f);
		boxCollider.center = new Vector3(0f, 0f);
		UIEventListener.Get(base.gameObject).onClick = showThis;
		lblLvl = UICreate.createLabel(base.gameObject, "", 0, 0, 100, 30, 20);
		lblLvl.name = "lblLvl";
		lblLvl.depth = 5;
		lblLvl.pivot = UIWidget.Pivot.Center;
		lblLvl.transform.localPosition = new Vector3(0f, -25f);
		lblLvl.fontSize = 18;
	}

	private void showThis(GameObject go)
	{
		progress.transform.parent = go.transform;
		progress.transform.localPosition = new Vector3(0f, 0f);
		progress.transform.localScale = 1.27f * Vector3.one;
		AppFacade.getInstance().SendNotification("sSelectFightSoul", data);
	}

	/// <summary>
	/// Needs lblLvl from Start and an existing shared progress.
	/// </summary>
	public void setData(ProtoFairyAct data)
	{
		progress.transform.localScale = 1.27f * Vector3.one;
		this.data = data;
		lblLvl.text = data.lvl + "级";
		setElement(data.id);
	}

	public void setLvl(int lvl)
	{
		lblLvl.text = lvl + "级";
	}

	private void setElement(int id)
	{
		string elementName = FightSoulUtil.getElementName(id);
		// Each call creates a new element sprite rather than replacing the previous one.
		element = UICreate.createUIAtlasSimpleBg(base.gameObject, UrlManager.ModuleAtlasPath("fightSoul", elementName), 0f, 0f, 1, 1);
		element.depth = 3;
		cleanList.Add(element);
	}

	private void setProgress(int p)
	{
		progress.fillAmount = 0f;
	}

	private void OnDestroy()
	{
		for (int i = 0; i < cleanList.Count; i++)
		{
			cleanList[i].Clean();
		}
		cleanList.Clear();
	}
}
