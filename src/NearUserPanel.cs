using System.Collections.Generic;
using UnityEngine;
using AssemblyCSharp;

/// <summary>
/// "Nearby" tab of the side panel: one line per player near by (name and level), from the near list
/// the thing proxy keeps in the friend list.
/// </summary>
public class NearUserPanel : MonoBehaviour
{
	public static NearUserPanel instance;

	private List<UILabel> rowLabels = new List<UILabel>();
	private List<long> rowIds = new List<long>();

	public NearUserPanel()
	{
		instance = this;
	}

	void Start()
	{
		gameObject.name = "nearUserPanel";
		transform.localScale = Vector3.one;
		SetData();
	}

	public void setVisible(bool isVisible)
	{
		gameObject.SetActive(isVisible);
	}

	/// <summary>Rebuilds the lines from the near list.</summary>
	public void SetData()
	{
		for (int i = 0; i < rowLabels.Count; i++)
			Destroy(rowLabels[i].gameObject);
		rowLabels.Clear();
		rowIds.Clear();

		List<object> list = PlayerData.getInstance().data.friendList.nearList;
		for (int i = 0; list != null && i < list.Count; i++)
		{
			FriendVO vo = list[i] as FriendVO;
			if (vo == null)
				continue;
			UILabel label = UICreate.createLabel(gameObject, rowText(vo), 0, -20 - rowLabels.Count * 36, 100, 30, 20);
			label.name = "near" + rowLabels.Count;
			rowLabels.Add(label);
			rowIds.Add(vo.id);
		}
	}

	/// <summary>Refreshes the line of one player after a change of that player.</summary>
	public void UpdateData(long id)
	{
		int index = rowIds.IndexOf(id);
		if (index < 0)
			return;
		List<object> list = PlayerData.getInstance().data.friendList.nearList;
		for (int i = 0; list != null && i < list.Count; i++)
		{
			FriendVO vo = list[i] as FriendVO;
			if (vo != null && vo.id == id)
				rowLabels[index].text = rowText(vo);
		}
	}

	private string rowText(FriendVO vo)
	{
		return vo.name + "  " + vo.lvl;
	}

	void OnDestroy()
	{
		if (instance == this)
			instance = null;
	}
}
