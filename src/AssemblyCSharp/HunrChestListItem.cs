/*
 * Shows up to ten prop images as a grid inside one drag-list cell. createChildren builds the image
 * slots once, and setData later fills them from a list of ToolVO.
 */
using System.Collections.Generic;
using UnityEngine;

namespace AssemblyCSharp
{
    public class HunrChestListItem : DragListCell
    {
        private List<ToolImage> imageList;
        protected override void createChildren()
        {
            base.createChildren();
            imageList = new List<ToolImage>();
            // Ten slots are laid out five per row, so there are two rows.
            for (int i = 0; i < 10; i++)
            {
                GameObject item = new GameObject("item" + i.ToString("D2"));
                item.transform.parent = this.transform;
                item.AddComponent<UIDragPanelContents>();
                ToolImage tool = item.AddComponent<ToolImage>();
                tool.cellType = CellType.Cell_Prop;
                tool.setSize(PackUtil.packImageWidth, PackUtil.packImageHeight);
                // Column is i % 5 and row is i / 5. For example, i = 7 gives column 2 and row 1,
                // so x = -230 + 230 = 0 and y = -15 - 92 = -107.
                tool.setLocation(-230 + (i % 5) * 115, -15 - (i / 5) * 92,0);
                tool.setDepth(3);
                imageList.Add(tool);
            }
        }

        protected override void setData(object v)
        {
            // A single ToolVO lands in slot 0 and then exits at the list check. A list makes this
            // cast null, and the loop then rewrites every slot. A null v clears only slot 0.
            imageList[0].Value = v as ToolVO;
            if (v == null) return;
            List<ToolVO> rewardList = v as List<ToolVO>;
            if (rewardList == null) return;
            // Slots past the list's count are cleared.
            for (int i = 0; i < imageList.Count; i++)
            {
                imageList[i].Value = i < rewardList.Count ? rewardList[i] : null;
            }
        }

        public override void clean()
        {
        }
    }
}
