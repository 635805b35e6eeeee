/*
 * Lays out one DivineCellItem per rare item from DivineUtil.getUnusualItem in a single row. Each
 * setData replaces the previous row, and dispose destroys it.
 */
using System.Collections.Generic;
using UnityEngine;

namespace AssemblyCSharp
{
	/// <summary>
	/// Row of the rare (colour 5) items that the current divine pool can give.
	/// </summary>
	public class UnusualPanel : BasePanel
	{
		private List<DivineCellItem> cells = new List<DivineCellItem>();

		public override void setData(System.Object data)
		{
			// Clearing first keeps repeated setData calls from stacking cells.
			clearCells();
			List<ToolVO> items = DivineUtil.getUnusualItem();
			for (int i = 0; i < items.Count; i++)
			{
				GameObject go = new GameObject();
				DivineCellItem item = go.AddComponent<DivineCellItem>();
				go.layer = gameObject.layer;
				go.transform.parent = gameObject.transform;
				go.name = "unusualItem" + i;
				// Cells are 70 units apart from x 60, so i = 2 lands at 200, y -40.
				item.setLocation(60 + i * 70, -40);
				item.setVo(items[i]);
				cells.Add(item);
			}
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
