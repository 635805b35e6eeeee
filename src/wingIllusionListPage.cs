/*
 * A drag-list page of up to four wingIllusionItem cells. The cells are created on the first
 * setData and reused after that. Each setData fills them from a List<ProtoAIllusion> and hides the
 * cells it has no entries for.
 */
using UnityEngine;
using Proto;
using System.Collections.Generic;
using AssemblyCSharp;

public class wingIllusionListPage : DragListCell
{
	private bool isCreated = false;
    private List<wingIllusionItem> itemList = new List<wingIllusionItem>();

	public override void clean()
	{
		base.clean();
	}

	protected override void createChildren()
	{

	}

	private void init()
	{
		for(int i=0; i<4; i++)
		{
            // Places cells in a 2x2 grid, where i%2 picks the column and i/2 the row. For example,
            // i=3 sits at (22, -70).
            wingIllusionItem itemCell = UICreate.create<wingIllusionItem>(this.gameObject,-147+i%2*169,120-i/2*190,0.0f);
            itemCell.name = "wingIllusionItem" + i;
			itemList.Add(itemCell);
		}
		isCreated = true;
	}

	protected override void setData(object obj)
	{
		base.setData(obj);
		List<ProtoAIllusion> itemArray = obj as List<ProtoAIllusion>;
		if (!isCreated)
			init();
		// Only the first four entries of the list get a cell.
		for(int i=0; i<4; i++)
		{
            // Extra cells are hidden, and cells in use are shown again here.
            if (i < itemArray.Count)
            {
                itemList[i].gameObject.SetActive(true);
                itemList[i].setData(itemArray[i]);
            }
            else
                itemList[i].gameObject.SetActive(false);
		}
	}
}
