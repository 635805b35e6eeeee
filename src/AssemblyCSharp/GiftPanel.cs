/*
 * Builds the gift panel, which has two vertical drag lists: packList of GiftItem cells for the
 * available packs, and giftList of PackItem cells for one pack's contents. OnStart creates the
 * widgets and requests "sGetGiftPackList". setGiftPackList fills the pack list, and the code
 * label, input and button are shown only when there is at least one pack. setPackDetailList shows
 * one pack's contents and its description, and onGetGift sends the typed code with
 * "sGetGiftByCode".
 */
using Proto;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace AssemblyCSharp
{
	public class GiftPanel : BasePanel
	{
		private UISprite panelBg;

		private DragList packList;

		private DragList giftList;

		private UILabel packLabel;

		private UILabel giftLabel;

		private UILabel giftDesc;

		private UILabel activityCodeLabel;

		private UISprite titleBg;

		private TextInput activityInput;

		private Button activityBtn;

		private TextInput codeInput;

		protected override void OnStart()
		{
			// The base setup runs before this panel adds its own widgets.
			base.OnStart();
			if (this.panelBg == null)
			{
				this.panelBg = UICreate.createUISprite(base.gameObject, "defaultBaseboard10", 594f, -332f, null, null);
				this.panelBg.SetDimensions(752, 479);
			}
			if (this.packLabel == null)
			{
				this.packLabel = UICreate.createLabel(base.gameObject, LanUtil.getValue(101329), 549, -116, 100, 30, 20);
				this.packLabel.depth = 2;
				this.packLabel.fontSize = 22;
			}
			if (this.giftLabel == null)
			{
				this.giftLabel = UICreate.createYellowLabel(base.gameObject, "", 218, -370, 100, 30, 20);
				this.giftLabel.fontSize = 22;
			}
			if (this.giftDesc == null)
			{
				this.giftDesc = UICreate.createYellowLabel(base.gameObject, "", 579, -494, 100, 30, 20);
				this.giftDesc.fontSize = 22;
			}
			if (this.activityCodeLabel == null)
			{
				// The code label, the input and the button all start hidden. setGiftPackList shows
				// them only when it receives packs.
				this.activityCodeLabel = UICreate.createYellowLabel(base.gameObject, LanUtil.getValue(101330), 274, -536, 100, 30, 20);
				this.activityCodeLabel.gameObject.SetActive(false);
				this.activityCodeLabel.fontSize = 22;
			}
			if (this.titleBg == null)
			{
				this.titleBg = UICreate.createUISprite(base.gameObject, "titleBg1", 591f, -115f, null, null);
				this.titleBg.SetDimensions(409, 30);
				this.titleBg.depth = 1;
			}
			if (this.activityInput == null)
			{
				this.activityInput = UICreate.createInput(base.gameObject, 525, -517, 290, 30);
				this.activityInput.name = "activityInput";
				this.activityInput.setDepth(1);
				this.activityInput.gameObject.SetActive(false);
			}
			if (this.activityBtn == null)
			{
				this.activityBtn = UICreate.createButton(base.gameObject, LanUtil.getValue(101331), 889, -533, 125, 60, 24);
				this.activityBtn.name = "activityBtn";
				this.activityBtn.onClick = new UIEventListener.VoidDelegate(this.onGetGift);
				this.activityBtn.gameObject.SetActive(false);
			}
			if (this.packList == null)
			{
				// The Vector4 gives the list's clip region. The cell size of 208 by 250 is set on
				// the next line.
				this.packList = new DragList(base.gameObject, new Vector4(346f, -2f, 742f, 216f), DragList.Vertical, "dragList");
				this.packList.setCell<GiftItem>(208, 250, 1, 1, 100f, 0);
				this.packList.setLocation(246, -243, 0);
				this.packList.depth = WelfareUtil.depth + 1;
				this.packList.setBarVisible(false);
			}
			if (this.giftList == null)
			{
				this.giftList = new DragList(base.gameObject, new Vector4(349f, 0f, 714f, 82f), DragList.Vertical, "dragList");
				// These cells are smaller, 75 by 100, for the items inside one pack.
				this.giftList.setCell<PackItem>(75, 100, 1, 1, 38f, 0);
				this.giftList.setLocation(238, -432, 0);
				this.giftList.depth = WelfareUtil.depth + 1;
				this.giftList.setBarVisible(false);
			}
			AppFacade.getInstance().SendNotification("sGetGiftPackList");
		}

		public void setGiftPackList(List<object> data)
		{
			// A non-empty list fills packList, moves the label up and shows the code controls. An
			// empty list puts the empty-state text lower down and hides the controls, and packList
			// is not touched.
			if (data.Count > 0)
			{
				this.packList.setListData(data);
				this.giftLabel.transform.localPosition = new Vector3(524f, -370f);
				this.giftLabel.text = LanUtil.getValue(101332);
				this.activityCodeLabel.gameObject.SetActive(true);
				this.activityInput.gameObject.SetActive(true);
				this.activityBtn.gameObject.SetActive(true);
			}
			else
			{
				this.giftLabel.transform.localPosition = new Vector3(513f, -250f, 0f);
				this.giftLabel.text = LanUtil.getValue(101333);
				this.activityCodeLabel.gameObject.SetActive(false);
				this.activityInput.gameObject.SetActive(false);
				this.activityBtn.gameObject.SetActive(false);
			}
		}

		public void setPackDetailList(List<object> data, GiftVo giftVo)
		{
			// The item list is replaced and the pack's description is shown below it.
			this.giftList.setListData(data);
			this.giftDesc.text = giftVo.desc;
			// Short lists are moved right to sit nearer the centre: x = 600 - 50 * count, so 3
			// items start at 450. Lists of 7 or more keep whatever location the list already has.
			if (data.Count < 7)
			{
				this.giftList.setLocation(600 - data.Count * 50, -432, 0);
			}
		}

		public void onGetGift(GameObject go)
		{
			// Any typed code is sent for the server to check. Otherwise an alert asks for input.
			if (this.activityInput.getText() != "")
			{
				string code = this.activityInput.getText();
				AppFacade.getInstance().SendNotification("sGetGiftByCode", code);
			}
			else
			{
				OperateAlert.getInstance().show(LanUtil.getValue(101334));
			}
		}

		public override void dispose()
		{
			base.dispose();
		}
	}
}
