using UnityEngine;

namespace AssemblyCSharp
{
	/// <summary>
	/// One page of the team dungeon strip (an entry of the "fuben" table): the dungeon's picture
	/// and its name.
	/// </summary>
	public class FuBenListDragCell : DragListCell
	{
		private SimpleBg picture;
		private UILabel nameLabel;

		protected override void createChildren ()
		{
			base.createChildren ();
			picture = UICreate.createSimpleBg (gameObject, "", 0, 0, w, h);
			picture.depth = 0;
			nameLabel = UICreate.createLabel (gameObject, "", 0, 0, w, 30, 22);
			nameLabel.name = "name";
			nameLabel.pivot = UIWidget.Pivot.Center;
			nameLabel.transform.localPosition = new Vector3 (0f, -h / 2f + 20f, -1f);
			nameLabel.depth = 2;
		}

		protected override void setData (object obj)
		{
			base.setData (obj);
			string id = JsonUtil.getString (obj, "id");
			nameLabel.text = JsonUtil.getString (obj, "name");
			if (!string.IsNullOrEmpty (id))
				picture.Url = UrlManager.GetImagesPath ("fuben/" + id + ".png");
		}
	}
}
