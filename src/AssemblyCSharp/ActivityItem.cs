/*
 * Builds the widgets of one cell in a drag list: a title, a description, an icon on an icon
 * background, a button, a hidden label and a background sprite. createChildren creates each widget
 * only while its field is still null, then hands over to the base cell. The button's click goes to
 * onClick, and setLocation moves the whole cell by setting its own local position.
 */
using Proto;
using UnityEngine;

namespace AssemblyCSharp
{
	public class ActivityItem : DragListCell
	{
		public UILabel activityTitle;

		public Button activityBtn;

		public UISprite bgImage;

		public UILabel activityDesc;

		public UILabel activityLabel;

		public UISprite activityIconBg;

		public UISprite activityIcon;

		public void dispose()
		{
		}

		protected override void createChildren()
		{
			// Every child is created only when its field is null, so calling createChildren again
			// reuses the existing widgets and does not stack duplicates.
			if (this.activityTitle == null)
			{
				this.activityTitle = UICreate.createColorLabel(base.gameObject, "activityTitle", 70, -35, 100, 30, 20);
				this.activityTitle.width = 100;
				this.activityTitle.name = "activityTitle";
				this.activityTitle.text = "";
				this.activityTitle.pivot = UIWidget.Pivot.Center;
				this.activityTitle.depth = 1;
			}
			if (this.activityDesc == null)
			{
				this.activityDesc = UICreate.createLabel(base.gameObject, "activityDesc", 70, -155, 100, 30, 20);
				this.activityDesc.width = 120;
				this.activityDesc.name = "activityDesc";
				this.activityDesc.pivot = UIWidget.Pivot.Center;
				this.activityDesc.alignment = NGUIText.Alignment.Center;
				// The z of -1 is set after creation because the createLabel call takes only x and
				// y.
				this.activityDesc.gameObject.transform.localPosition = new Vector3(70f, -155f, -1f);
				this.activityDesc.text = "";
				this.activityDesc.spacingY = 8;
				this.activityDesc.depth = 1;
			}
			if (this.activityIconBg == null)
			{
				this.activityIconBg = UICreate.createUISprite(base.gameObject, "welfare_icon_bg", 70f, -85f, null, null);
				this.activityIconBg.SetDimensions(86, 81);
				this.activityIconBg.depth = 1;
			}
			if (this.activityIcon == null)
			{
				this.activityIcon = UICreate.createUISprite(base.gameObject, "20100", 70f, -80f, null, null);
				this.activityIcon.SetDimensions(60, 60);
				this.activityIcon.depth = 2;
			}
			if (this.activityBtn == null)
			{
				this.activityBtn = UICreate.createButton(base.gameObject, "itemBtn", 0, -50, 100, 52, 24);
				this.activityBtn.name = "activityBtn";
				this.activityBtn.setText(LanUtil.getValue("101308"));
				// The button is created at (0, -50) and then moved to (70, -200, -1), which is the
				// same x and z as the labels in this column.
				this.activityBtn.setLocation(70, -200, -1);
				this.activityBtn.onClick = new UIEventListener.VoidDelegate(this.onClick);
				this.activityBtn.setDepth(1);
			}
			if (this.activityLabel == null)
			{
				// The label is created at y -220, moved to y -200 and then hidden. Because it sits
				// where the button is, it can take the button's place without covering it while it
				// is inactive.
				this.activityLabel = UICreate.createLabel(base.gameObject, "", 70, -220, 100, 30, 20);
				this.activityLabel.width = 100;
				this.activityLabel.name = "activityLabel";
				this.activityLabel.pivot = UIWidget.Pivot.Center;
				this.activityLabel.text = "";
				this.activityLabel.gameObject.transform.localPosition = new Vector3(70f, -200f, -1f);
				this.activityLabel.gameObject.SetActive(false);
				this.activityLabel.depth = 1;
			}
			if (this.bgImage == null)
			{
				// Its size of 140 by 221 around y -120 spans the column from the title down to the
				// button. No depth is set here.
				this.bgImage = UICreate.createUISprite(base.gameObject, "defaultBaseboard0", 70f, -120f, null, null);
				this.bgImage.SetDimensions(140, 221);
				this.bgImage.gameObject.SetActive(true);
			}
			// The base class runs only after this cell's own widgets exist.
			base.createChildren();
		}

		protected override void setData(object data)
		{
		}

		private void onClick(GameObject go)
		{
		}

		public void selectFuben(int fuBenId)
		{
		}

		private void onNothingBtn(GameObject go)
		{
		}

		/// <summary>
		/// The integer coordinates become the float components of the cell's own local position.
		/// </summary>
		public void setLocation(int x, int y, int z = 0)
		{
			base.gameObject.transform.localPosition = new Vector3(x, y, z);
		}
	}
}
