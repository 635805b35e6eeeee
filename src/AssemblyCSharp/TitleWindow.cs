/*
 * Shows gained titles one at a time from the static dataList queue. addData wraps each TitleVo in
 * a TitleData and appends it; OnStart sets isShowing and draws only dataList[0]. Confirm equips
 * that title if its type is non-zero, unless the current title is id 1000034, in which case an
 * alert is shown instead. Cancel requests fresh title info. Both then destroy the window and call
 * openAnother, which drops the head entry and reopens the window through menuOpen while entries
 * remain, and otherwise clears isShowing.
 */
using UnityEngine;
using System.Collections.Generic;

namespace AssemblyCSharp
{
	public class TitleWindow : Window
	{
		private Button btnConfirm;
		private Button btnCancel;
		public static TitleVo vo;
		public static bool isShowing = false;
		public static List<TitleData> dataList = new List<TitleData>();

		private UISprite Bb;
		private UISprite titleB;
		private UILabel ps;
		private UILabel tb;

		public static TitleWindow instance = null;

		public TitleWindow()
		{
			instance = this;
		}
		public static void addData(TitleVo _data)
		{
			TitleData td = new TitleData ();
			td.vo = _data;
			dataList.Add (td);
		}
		protected override void OnStart()
		{
			isShowing = true;
			setSize (360,245);
			setBGStyle ("defaultBaseboard0");
			gameObject.name = "titleauto";
			base.bg.depth = -1;
			// With an empty queue, no title content is drawn; only the frame, button and fixed
			// labels appear.
			if (dataList.Count != 0) {
					GameObject titleImage = UICreate.createGameObject (content, 0, 28);
					titleImage.name = "title";
				    dataList [0].init (titleImage);
			    }

			if(btnConfirm == null)
			{
				btnConfirm = UICreate.createButton(content,"button",0,0,125,60,24);
				btnConfirm.setText(LanUtil.getValue(LanUtil.getValue(110288)));
				btnConfirm.setLocation(180,-154,-10);
				btnConfirm.setSize(108,52);
				btnConfirm.name = "btnConfirm";
				btnConfirm.onClick = onConfirm;
			}

		if(Bb == null)
		{
			Bb = UICreate.createUISprite(content.transform.parent.gameObject,"defaultBaseboard6",0.0f,0.0f);
			Bb.pivot = UIWidget.Pivot.Top;
			Bb.transform.localPosition = new Vector3(180,-56);
			Bb.SetDimensions(320,118);
		}

		if (titleB == null) {
				titleB = UICreate.createUISprite (content.transform.parent.gameObject, "titleBg1", 0, 0);
				titleB.transform.localPosition = new Vector3 (180, -32);
				titleB.SetDimensions (280, 30);
			}
		if(tb == null)
		{
	        tb = UICreate.createLabel(titleB.gameObject,"称号获取",0,0,100,30,20);
			tb.pivot = UIWidget.Pivot.Center;
			tb.effectStyle = UILabel.Effect.None;
			tb.transform.localPosition = new Vector3(0,0);
			tb.fontSize = 20;
			tb.name = "tb";
		}
		if(ps == null)
		{
			string value = LanUtil.getValue(110289);
			ps = UICreate.createYellowLabel(content,value,0,0,100,30,20);
			ps.pivot = UIWidget.Pivot.Center;
			ps.effectStyle = UILabel.Effect.None;
			ps.transform.localPosition = new Vector3(180,-105);
			ps.fontSize = 20;
			ps.name = "ps";
		}

		}

		private void onConfirm(GameObject btn)
		{
			FashionUtil.REFRESH = true;
			TitleVo myTitle;
			// TryGetValue leaves myTitle null when nothing is stored under PART_TITLE, and the
			// null check covers that case.
			PlayerData.getInstance ().data.titleList.TryGetValue (ToolUtil.PART_TITLE, out myTitle);
			if (myTitle != null && myTitle.id == 1000034) {
				OperateAlert.getInstance().show(LanUtil.getValue(101039));
			} else if (dataList.Count != 0) {
				TitleVo titleVo = dataList[0].vo;
				// Type 0 titles are neither sent nor stored, but the window still closes and moves
				// to the next entry.
				if (titleVo.type != 0) {
					AppFacade.getInstance().SendNotification("sChooseTitle",titleVo);
					// Local state is updated right after sChooseTitle is sent: the title is
					// flagged current and stored as the player's title.
					titleVo.is_current = 1;
					PlayerData.getInstance().data.titleList[ToolUtil.PART_TITLE] = titleVo;
				}
			}
			destroy ();
			openAnother ();
		}
			private void openAnother()
			{
					// Removes the entry this window showed; any next entry gets a new window
					// through the menuOpen notification.
					dataList.RemoveAt (0);
					if (dataList.Count != 0) {
							AppFacade.getInstance ().SendNotification ("menuOpen", new ModuleParam ("titleauto", 0, ModuleParam.ACTION_OPEN));
					} else
							isShowing = false;
			}
		private void onCancel(GameObject btn)
		{
			isShowing = false;
			AppFacade.getInstance().SendNotification ("sGetTitleInfo");
			destroy();
			openAnother ();
		}

	}
}
