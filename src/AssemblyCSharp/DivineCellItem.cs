/*
 * Represents one draggable grid cell that shows an item through a child LockImage, filled either
 * from a ToolVO via setVo or directly through setData.
 */
using System;
using UnityEngine;

namespace AssemblyCSharp
{
	public class DivineCellItem:DragListCell
	{		
		public ToolVO _data;
		public Vector2 position;
		public LockImage itemImage;
        /// <summary>
        /// Builds the LockImage only once; setVo calls this first so the image exists before its
        /// Value is set.
        /// </summary>
        protected override void createChildren()
        {
            GameObject go;

            if (itemImage == null)			
            {					
                go = new GameObject();					
                itemImage = go.AddComponent<LockImage>();				
                go.name = "equipImage";					
                go.layer = gameObject.layer;					
                go.transform.parent = gameObject.transform;					
                itemImage.setSize(PackUtil.packImageWidth, PackUtil.packImageHeight);
                itemImage.setPackImageDepth(2);
                itemImage.setLocation(0, 0, -1);			
                itemImage.cellType = EnumCellType.DIVINE; 
            }
        }
		public void setVo(ToolVO vo, bool showCounts = false)
		{	
			createChildren ();						
			// A null vo leaves the previous _data and image untouched.
			if (vo != null)
			{
				// _data is a freshly packed item for the id, with counts, bind and index copied
				// from vo; counts becomes 1 unless showCounts is true.
				_data = MoreUtil.PackVo(vo.id);		
				if (showCounts == true) 
				{
					_data.counts = vo.counts;
				} 
				else 
				{
					_data.counts = 1;
				}
				_data.bind = vo.bind;		
				_data.index = vo.index;		
				itemImage.showItemCount=showCounts;
				itemImage.Value = _data;		
			}
		}
        public void setGray(bool isGray)
		{
            if (itemImage != null)
            {
                itemImage.setToGray(isGray);
            }
		}
        protected override void setData(System.Object data)
        {
            _data = data as ToolVO;
            itemImage.Value = _data;
        }
        public void setLocation(int x, int y, int z = 0)
        {
            gameObject.transform.localPosition = new Vector3(x, y, z);
        }

	}
}
