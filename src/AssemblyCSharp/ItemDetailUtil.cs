/*
 * Opens the detail view for an item. It picks a side-by-side CompareWindow when the player already
 * has a comparable item, and the plain itemDetail window otherwise. Mount equipment is compared
 * with the mount item in the same part. Other equipment is compared with the worn item in the same
 * part. Instruments are compared with an owned instrument. Items on cooldown show an alert
 * instead. A static flag, cleared by a frame timer, stops repeated opens. ItemDetailData carries
 * the item and type code into the comparison window.
 */
using UnityEngine;
using System;

using AssemblyCSharp;

namespace AssemblyCSharp
{
	public class ItemDetailUtil
	{
		/// <summary>
		/// False from an open until the timer callback fires; while it is false, openDetail returns
		/// at once.
		/// </summary>
		static private bool istimeOver = true;
		public static void openDetail(int type,ToolVO vo)
		{
			if (!istimeOver)
				return;
			int key;
			// Mount equipment is compared with the stored mount item of the same part, unless
			// packType is 7 or type is 5 or 1; those cases open the plain window.
			if(vo is EquipVO && ToolUtil.isMountEquip(vo.id)) {
				key = MountEquipUtil.getPart(vo.id);
				EquipVO mVO;
				if(MountEquipUtil.mountEquipDic.TryGetValue(key, out mVO) && vo.packType != 7 && type != 5 && type != 1) {
					ItemDetailData mData = new ItemDetailData();
					mData.vo = vo;
					mData.type = type;
					ShowWin.getInstance().showCoexistWins("CompareWindow","itemDetail", mVO, mData);
				} else {
					AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("itemDetail",0,ModuleParam.ACTION_OPEN));
					ItemDetailWindow win = ModuleConfig.getInstance().getModule("itemDetail", true) as ItemDetailWindow;
					if(win != null)
						win.setData(type,vo);
				}
			} else if(vo is EquipVO && Convert.ToInt32(vo.id) / 1000000 != 103 && vo.packType != 1){
				key = ToolUtil.getEquipsPart(vo.id);
				EquipVO mVO;
				if(PlayerInfoUtil.equipList.TryGetValue(key, out mVO) && (vo as EquipVO).career == PlayerData.getInstance().data.career) {
					ItemDetailData mData = new ItemDetailData();
					mData.vo = vo;
					mData.type = type;
					ShowWin.getInstance().showCoexistWins("CompareWindow","itemDetail", mVO, mData);
				} else {
					AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("itemDetail",0,ModuleParam.ACTION_OPEN));
					ItemDetailWindow win = ModuleConfig.getInstance().getModule("itemDetail", true) as ItemDetailWindow;
					if(win != null)
						win.setData(type,vo);
				}
			} else if(vo is InstrumentVO){
				// Instruments are matched on the character at index 7 of the id. The first owned
				// match is rebuilt as bound with its additionals, and comparison opens only if it
				// has any.
				string instrumentFlag = vo.id.Substring(7,1);
				InstrumentVO mVO = new InstrumentVO();
				for(int i = 0; i < PlayerData.getInstance().data.instrumentList.Count; i++) {
					string temp = PlayerData.getInstance().data.instrumentList[i].type.ToString().Substring(7,1);
					if(instrumentFlag == temp) {
						mVO = MoreUtil.PackVo(PlayerData.getInstance().data.instrumentList[i].type.ToString()) as InstrumentVO;
						mVO.bind = ToolUtil.BINDED;
						mVO.additionalList = PlayerData.getInstance().data.instrumentList[i].additionals;
						break;
					}
				}
				if(mVO.additionalList.Count > 0) {
					ItemDetailData mData = new ItemDetailData();
					mData.vo = vo;
					mData.type = type;
					ShowWin.getInstance().showCoexistWins("CompareWindow","itemDetail", mVO, mData);
					
				} else {
					AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("itemDetail",0,ModuleParam.ACTION_OPEN));
					ItemDetailWindow win = ModuleConfig.getInstance().getModule("itemDetail", true) as ItemDetailWindow;
					if(win != null)
						win.setData(type,vo);
				}		
			} else if(isCooling(vo)) {
				OperateAlert.getInstance().show(LanUtil.getValue(110456));
			} else {
				AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("itemDetail",0,ModuleParam.ACTION_OPEN));
				ItemDetailWindow win = ModuleConfig.getInstance().getModule("itemDetail", true) as ItemDetailWindow;
				if(win != null)
					win.setData(type,vo);
			}
			// Runs after every branch, the cooldown alert included. It schedules one timer run
			// after half the default frame rate, and justASwitch then re-enables opening.
			FrameTimerManager.getInstance ("default").add (FrameTimer.DEFAULT_FRAME_RATE / 2, 1, justASwitch, null);
			istimeOver = false;
		}

		private static void justASwitch()
		{
			istimeOver = true;
		}

		/// <summary>
		/// 判断是否冷却
		/// </summary>
		private static bool isCooling(ToolVO vo)
		{
			// With no pack list container nothing counts as cooling; otherwise the id must equal
			// an id from getCoolId.
			if (null == PackUtil.getInstance().packListContainer)
				return false;
			foreach (string item in PackUtil.getInstance().packListContainer.getCoolId())
			{
				if (vo.id == item)
					return true;
			}
			return false;
		}
	}
	public class ItemDetailData
	{
		public ToolVO vo;
		public int type;

	}
}
