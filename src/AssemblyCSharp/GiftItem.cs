/*
 * Shows one welfare gift pack in a drag list. setData takes a GiftVo and fills the icon, name and
 * remaining-times labels from it. A click looks up the pack's "itemList" in the "itemGiftbag"
 * table, turns each entry into a ToolVO with its count and bind, and gives the list and the vo to
 * the GiftPanel that contains the cell.
 */
using System.Collections.Generic;
using UnityEngine;

namespace AssemblyCSharp
{
	/// <summary>
	/// One gift pack of the welfare gift panel (GiftVo): its icon, name and the times it may still
	/// be drawn; a click lists what the pack holds (the "itemGiftbag" table) below.
	/// </summary>
	public class GiftItem : DragListCell
	{
		private GiftVo vo;
		private UIAtlasSimpleBg icon;
		private UILabel nameLabel;
		private UILabel timesLabel;

		protected override void createChildren ()
		{
			base.createChildren ();
			// Items are placed at w/2 across and at negative y going down, so the board sits
			// centred and is 10 smaller than the cell, leaving 5 on each side.
			UISprite bg = UICreate.createUISprite (gameObject, "defaultBaseboard6", w / 2f, -h / 2f);
			bg.SetDimensions (w - 10, h - 10);
			icon = UICreate.createUIAtlasSimpleBg (gameObject, "", w / 2f, -70f, PackUtil.packImageWidth, PackUtil.packImageHeight, 0f);
			icon.setDepth (1);
			nameLabel = UICreate.createLabel (gameObject, "", 0, -130, w, 30, 20);
			nameLabel.name = "name";
			nameLabel.pivot = UIWidget.Pivot.Center;
			nameLabel.transform.localPosition = new Vector3 (w / 2f, -130f, 0f);
			nameLabel.depth = 2;
			timesLabel = UICreate.createLabel (gameObject, "", 0, -165, w, 30, 18);
			timesLabel.name = "times";
			timesLabel.pivot = UIWidget.Pivot.Center;
			timesLabel.transform.localPosition = new Vector3 (w / 2f, -165f, 0f);
			timesLabel.depth = 2;
			// Moves the base collider's centre to the middle of the cell, the same centre as the
			// board.
			bgCollider.center = new Vector3 (w / 2f, -h / 2f, 1f);
			UIEventListener.Get (gameObject).onClick += onGiftClick;
		}

		protected override void setData (object obj)
		{
			base.setData (obj);
			vo = obj as GiftVo;
			// Anything that is not a GiftVo leaves vo null, so the labels keep their old text and
			// clicks do nothing.
			if (vo == null)
				return;
			icon.Url = UrlManager.ModuleAtlasPath ("toolIcon", vo.icon_id.ToString (), "uiatlas");
			nameLabel.text = vo.name;
			timesLabel.text = vo.left_times.ToString ();
		}

		/// <summary>Lists the pack's items: each [item id, count, bind] of its "itemList".</summary>
		private void onGiftClick (GameObject go)
		{
			GiftPanel panel = NGUITools.FindInParents<GiftPanel> (gameObject);
			if (vo == null || panel == null)
				return;
			List<object> items = new List<object> ();
			List<object> giftList = JsonUtil.getMiniObject (ConfigManager.getInstance ().getMiniJson ("itemGiftbag"), vo.id + ".itemList") as List<object>;
			if (giftList != null) {
				for (int i = 0; i < giftList.Count; i++) {
					// For entry i = 2 the item id is read from "2.0", the count from "2.1" and the
					// bind from "2.2".
					ToolVO item = MoreUtil.getVoById (JsonUtil.getInt (giftList, i + ".0").ToString ());
					item.counts = JsonUtil.getInt (giftList, i + ".1");
					item.bind = JsonUtil.getInt (giftList, i + ".2");
					items.Add (item);
				}
			}
			// With no table entry the panel gets an empty list.
			panel.setPackDetailList (items, vo);
		}
	}
}
