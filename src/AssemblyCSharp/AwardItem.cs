/*
 * A drag-list cell that shows one ToolVO through a single LockImage child. setVo makes sure the
 * child exists, then hands the data to it.
 */
using UnityEngine;

namespace AssemblyCSharp
{
	public class AwardItem : DragListCell
	{
		private ToolVO _data;

		public LockImage itemImage;

		protected override void createChildren()
		{
			if (this.itemImage == null)
			{
				// The image gets a bare GameObject of its own. Copying the cell's layer and
				// parenting it under the cell keeps it rendered and moved together with the cell.
				GameObject imageObject = new GameObject();
				this.itemImage = imageObject.AddComponent<LockImage>();
				imageObject.name = "itemImage";
				imageObject.layer = base.gameObject.layer;
				imageObject.transform.parent = base.gameObject.transform;
				// The size is square, packBgWidth on each side, and the image sits at z -1 inside
				// the cell.
				this.itemImage.setSize(PackUtil.packBgWidth, PackUtil.packBgWidth);
				this.itemImage.setPackImageDepth(3);
				this.itemImage.setLocation(0f, 0f, -1f);
				this.itemImage.cellType = 7;
			}
		}

		protected override void setData(object data)
		{
		}

		private void onClick(GameObject go)
		{
			AppFacade.getInstance().SendNotification("sGetWelfareIndex");
		}

		public void setVo(ToolVO data)
		{
			// createChildren runs first so itemImage exists even if setVo comes before the cell's
			// own setup. The null guard stops a second image from being made.
			this.createChildren();
			// Null data leaves the previous _data and the image as they were.
			if (data != null)
			{
				this._data = data;
				this.itemImage.Value = this._data;
			}
		}

		public void setLocation(int x, int y, int z = 0)
		{
			base.gameObject.transform.localPosition = new Vector3(x, y, z);
		}
	}
}
