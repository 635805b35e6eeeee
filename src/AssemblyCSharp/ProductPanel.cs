using System.Collections.Generic;
using UnityEngine;

namespace AssemblyCSharp
{
	/// <summary>
	/// Grid of the items in the divine pool (up to 16, four rows of four); after a draw the items
	/// won are marked and announced.
	/// </summary>
	public class ProductPanel : BasePanel
	{
		private const int MAX_CELLS = 16;
		private List<DivineCellItem> cells = new List<DivineCellItem>();

		public override void setData(System.Object data)
		{
			clearCells();
			List<ToolVO> items = DivineUtil.itemListDic;
			for (int i = 0; i < items.Count && i < MAX_CELLS; i++)
			{
				GameObject go = new GameObject();
				DivineCellItem item = go.AddComponent<DivineCellItem>();
				go.layer = gameObject.layer;
				go.transform.parent = gameObject.transform;
				go.name = items[i].name + "Image";
				item.setLocation(60 + (i % 4) * 60, -140 - (i / 4) * 60);
				item.setVo(items[i]);
				cells.Add(item);
			}
		}

		/// <summary>Greys every cell but those of the items just won, then announces them.</summary>
		public void showDivineEffects()
		{
			List<ToolVO> own = DivineUtil.ownItemListDic;
			for (int i = 0; i < cells.Count; i++)
			{
				bool isOwn = false;
				for (int j = 0; j < own.Count; j++)
				{
					if (cells[i]._data != null && own[j].id == cells[i]._data.id)
						isOwn = true;
				}
				cells[i].setGray(!isOwn);
			}
			DivineUtil.ShowAwardItemsTips();
		}

		private void clearCells()
		{
			for (int i = 0; i < cells.Count; i++)
			{
				if (cells[i] != null)
					Destroy(cells[i].gameObject);
			}
			cells.Clear();
		}

		public override void dispose()
		{
			clearCells();
			base.dispose();
		}
	}
}
