using System.Collections.Generic;
using UnityEngine;
using AssemblyCSharp;

/// <summary>
/// Poem of the couple dungeon: the poem text as the server gives it, with each character the
/// players have found marked green. It removes itself once the player leaves the dungeon.
/// </summary>
public class PoemInfoPanel : MonoBehaviour
{
	public static PoemInfoPanel instance;

	private UILabel poemLabel;
	private string poemText = "";
	private int appearIndex;
	private List<int> markedList = new List<int>();

	public PoemInfoPanel()
	{
		instance = this;
	}

	void Start()
	{
		gameObject.name = "PoemInfoPanel";
		poemLabel = UICreate.createLabel(gameObject, "", 0, 0, 100, 30, 24);
		poemLabel.name = "poemLabel";
		poemLabel.pivot = UIWidget.Pivot.Center;
		poemLabel.transform.localPosition = new Vector3(0, GlobalVar.fullScreenHeight / 2 - 120, 0);
		refresh();
	}

	void Update()
	{
		if (!FuBenUtil.isCoupleFuben())
			Destroy(gameObject);
	}

	/// <summary>A new poem; the marks start over.</summary>
	public void setPoem(int appearIndex, string text)
	{
		this.appearIndex = appearIndex;
		poemText = text == null ? "" : text;
		markedList.Clear();
		refresh();
	}

	/// <summary>The character at index has been found (by the monster aiId).</summary>
	public void markIndex(int index, long aiId)
	{
		if (!markedList.Contains(index))
			markedList.Add(index);
		refresh();
	}

	private void refresh()
	{
		if (poemLabel == null)
			return;
		string text = "";
		for (int i = 0; i < poemText.Length; i++)
		{
			if (markedList.Contains(i))
				text += "[00ff00]" + poemText[i] + "[-]";
			else
				text += poemText[i];
		}
		poemLabel.text = text;
	}

	void OnDestroy()
	{
		if (instance == this)
			instance = null;
	}
}
