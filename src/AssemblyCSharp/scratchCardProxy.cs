/*
 * Sends scratch-card requests to the server over the "default" connection and turns the server's
 * replies into PureMVC notifications. The constructor subscribes one handler per reply id with
 * MsgUtil, so replies are handled only once the proxy has been constructed. Successful replies are
 * unserialized and most are broadcast as notifications that scratchCardMediator passes to
 * scratchCardWindow. The prize preview reply instead fills a static list that the preview window
 * reads. Failed replies to the scratch, scratch-all and shuffle requests set the window's
 * b_clickItem flag back to true.
 */
using PureMVC.Patterns;
using AssemblyCSharp;
using UnityEngine;
using Proto;

namespace AssemblyCSharp
{
	//刮刮卡的代理
	public class scratchCardProxy : Proxy {

		public static new string NAME = "scratchCardProxy";
		private IConnection con;
		
		private int fubenId;
		private object msg;

		public scratchCardProxy()
			: base(NAME)
		{
			con = ConnectionManager.getConnection("default");
			// Each reply id gets exactly one delegate in this constructor.
			MsgUtil.addEventListener("51403901", new MsgUtil.funcDelegate(rScratchCardInfo));
			MsgUtil.addEventListener("51403902", new MsgUtil.funcDelegate(rPrizeListPreview));
			MsgUtil.addEventListener("51403903", new MsgUtil.funcDelegate(rScratchPrize));
			MsgUtil.addEventListener("51403904",new MsgUtil.funcDelegate(rAllScratchBtn));
			MsgUtil.addEventListener("51403905",new MsgUtil.funcDelegate(rChangeBtn));
			MsgUtil.addEventListener("80100122", new MsgUtil.funcDelegate(rWinningListInfo));
			MsgUtil.addEventListener("80100124", new MsgUtil.funcDelegate(rGratisTiem));
			MsgUtil.addEventListener("80100123", new MsgUtil.funcDelegate(updateIcon));
		}
		
		//请求刮刮卡信息
		public void sScratchCardInfo()
		{
			BaseCmd protoData = new BaseCmd(11403901);
			con.sendMsg(protoData);
		}
		
		//请求奖池预览
		public void sPrizeListPreview()
		{
			BaseCmd protoData = new BaseCmd(11403902);
			con.sendMsg(protoData);
		}
		
		//请求刮奖
		public void sScratchPrize(int id)
		{
			// This is the only request that carries a payload: the raffle id, which the command
			// parses from the notification body.
			Proto11403903 protoData = new Proto11403903();
			protoData.raffle_id = id;
			con.sendMsg(protoData);
		}
		
		//请求一键刮取
		public void sAllScratchBtn()
		{
			BaseCmd protoData = new BaseCmd(11403904);
			con.sendMsg(protoData);
		}
		
		//请求洗牌
		public void sChangeBtn()
		{
			BaseCmd protoData = new BaseCmd(11403905);
			con.sendMsg(protoData);
		}

		/*
		 *返回的消息
		 */

		//返回刮刮卡信息
		private void rScratchCardInfo(object evt)
		{
			if(((ByteCode)evt).getErrorCode() == ErrorCode.SUCCESS)
			{
				Proto51403901 protoInfo = MsgUtil.unSerialize(((ByteCode)evt).getBody(), typeof(Proto51403901)) as Proto51403901;
				SendNotification("rGetScratchprizeInfo", protoInfo);
			}
		}

		//返回奖池预览
		private void rPrizeListPreview(object evt)
		{
			if(((ByteCode)evt).getErrorCode() == ErrorCode.SUCCESS)
			{
				Proto51403902 protoList = MsgUtil.unSerialize(((ByteCode)evt).getBody(), typeof(Proto51403902)) as Proto51403902;
				// Clearing the static list first makes a repeated preview reply replace the list
				// rather than append to it. Each award becomes a ToolVO looked up by item id, with
				// its bind flag copied over.
				prizeListPreviewWindow.prizeList.Clear();
				foreach(ProtoItem item in protoList.award_list)
				{
					ToolVO tool = new ToolVO();
					tool = MoreUtil.getVoById(item.id.ToString());
					tool.bind = item.bind;
					prizeListPreviewWindow.prizeList.Add(tool);
				}
			}
		}

		//返回刮奖		
		private void rScratchPrize(object evt)
		{
			if(((ByteCode)evt).getErrorCode() == ErrorCode.SUCCESS)
			{
				Proto51403903 protoPrize = MsgUtil.unSerialize(((ByteCode)evt).getBody(), typeof(Proto51403903)) as Proto51403903;
				SendNotification("rScratchPrize", protoPrize);
			}
			else
			{
				// The flag is set only when a window instance exists, so a failed reply that
				// arrives after the window has gone does nothing.
				if(scratchCardWindow.instance != null)	scratchCardWindow.instance.b_clickItem = true;
			}
		}
		
		//返回一键刮取
		private void rAllScratchBtn(object evt)
		{
			if(((ByteCode)evt).getErrorCode() == ErrorCode.SUCCESS)
			{
				Proto51403904 proto = MsgUtil.unSerialize(((ByteCode)evt).getBody(), typeof(Proto51403904)) as Proto51403904;
				SendNotification("rAllScratch",proto);
			}
			else
			{
				if(scratchCardWindow.instance != null)	scratchCardWindow.instance.b_clickItem = true;
			}
		}
		
		//返回洗牌
		private void rChangeBtn(object evt)
		{
			if(((ByteCode)evt).getErrorCode() == ErrorCode.SUCCESS)
			{
				Proto51403905 proto = MsgUtil.unSerialize(((ByteCode)evt).getBody(), typeof(Proto51403905)) as Proto51403905;
				SendNotification("rChange", proto);
			}
			else
			{
				if(scratchCardWindow.instance != null)	scratchCardWindow.instance.b_clickItem = true;
			}
		}
		//返回获奖列表
		public void rWinningListInfo(object evt)
		{
			// The decoded reply is cached in the static scratchCardWindow._data122 and is also
			// broadcast as rWinningInfo.
			Proto80100122 Proto80100122 = MsgUtil.unSerialize(((ByteCode)evt).getBody(), typeof(Proto80100122)) as Proto80100122;
			scratchCardWindow._data122 = Proto80100122;
			SendNotification("rWinningInfo",Proto80100122);
		}
		//返回免费次数
		public void rGratisTiem(object evt)
		{
			Proto80100124 freeNum = MsgUtil.unSerialize(((ByteCode)evt).getBody(), typeof(Proto80100124)) as Proto80100124;
			SendNotification("rGratisTiem",freeNum);
		}
		
		//获取刮奖图标显示
		public void updateIcon(object evt)
		{
			Proto80100123 Proto80100123 = MsgUtil.unSerialize(((ByteCode)evt).getBody(), typeof(Proto80100123)) as Proto80100123;
			// The body is a bool that is true only when status equals 1; any other status sends
			// false.
			SendNotification("scratchPrizeIconShow", Proto80100123.status == 1);
		}
	}
}
