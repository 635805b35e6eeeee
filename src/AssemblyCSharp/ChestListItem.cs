/*
 * A list cell that lays out ten ToolImage slots in a five-by-two grid and fills them from a list
 * of ToolVO items.
 */
using System.Collections.Generic;
using UnityEngine;
using AssemblyCSharp;

namespace AssemblyCSharp
{
    /// <summary>
    /// createChildren builds the slots once, and setData only reassigns their Value.
    /// </summary>
    public class ChestListItem : DragListCell
    {

        private List<ToolImage> imageList;

        protected override void createChildren()
        {
            base.createChildren();
            imageList = new List<ToolImage>();
            // The slot index gives the grid position: column i % 5 and row i / 5, 95 units apart.
            // For i = 7, x = -162 + 2 * 95 = 28 and y = -15 - 1 * 95 = -110.
            for (int i = 0; i < 10; i++)
            {
                GameObject go = new GameObject("item" + i.ToString("D2"));
                go.transform.parent = this.transform;
                go.AddComponent<UIDragPanelContents>();

                ToolImage item = (go.AddComponent<ToolImage>());
                item.cellType = CellType.Cell_Prop;
                item.showItemCount = false;
                item.setSize(PackUtil.packImageWidth, PackUtil.packImageHeight);
                item.setLocation(-162 + i % 5 * 95, -15 - i / 5 * 95);
                item.setDepth(3);
                imageList.Add(item);
            }
        }

        protected override void setData(object v)
        {
            // A single ToolVO fills slot 0. A list makes this null, and the loop below rewrites
            // slot 0. Only ten slots exist, so a list is expected to hold at most ten entries.
            imageList[0].Value = v as ToolVO;
            if (v == null) return;
            List<ToolVO> list = v as List<ToolVO>;
            if (list == null) return;
            for (int i = 0; i < list.Count; i++)
            {
                imageList[i].Value = list[i];
            }

        }

        public override void clean()
        {
        }

    }
}
