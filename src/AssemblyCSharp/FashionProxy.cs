/*
 * Requests go out on the "default" connection, and replies come back through MsgUtil listeners
 * added in the constructor. Each reply handler checks the error code, unserializes the body and
 * turns the proto into view objects before notifying. keepFashion writes every fashion it converts
 * into FashionUtil.fashionDic, so a price reply can only update a fashion that an earlier list or
 * change reply has already stored.
 */
using System.Collections;
using System.Collections.Generic;
using Proto;
using PureMVC.Patterns;

namespace AssemblyCSharp
{
	/// <summary>
	/// Fashion and title requests and their replies: the fashion lists (kept by id in FashionUtil)
	/// and the title list go to the fashion window as tables, a changed fashion as its id, a title
	/// as its TitleVo; the fashion level push (Proto81400606) is kept in FashionUtil and sent on to
	/// the fashion window.
	/// </summary>
	public class FashionProxy : Proxy
	{
		/// <summary>
		/// new hides the base Proxy's NAME, so RetrieveProxy must be called with this string.
		/// </summary>
		public new const string NAME = "FashionProxy";

		/// <summary>
		/// Taken once at construction; every s* method sends on this same connection.
		/// </summary>
		private IConnection con;

		public FashionProxy () : base (NAME)
		{
			con = ConnectionManager.getConnection ("default");
			MsgUtil.addEventListener ("81400606", onFashionLevel);//时装等级
			// Each reply code is its request code with the leading 1 replaced by 5, e.g. request
			// 11404801 is answered on 51404801.
			MsgUtil.addEventListener ("51404801", rFashionInfo);
			MsgUtil.addEventListener ("51404802", rSaveFashion);
			MsgUtil.addEventListener ("51404804", rChangeFashionToForever);
			MsgUtil.addEventListener ("51404805", rTitleInfo);
			MsgUtil.addEventListener ("51404806", rChooseTitle);
			MsgUtil.addEventListener ("51404807", rDropTitle);
			MsgUtil.addEventListener ("51404808", rOneTitle);
			MsgUtil.addEventListener ("51404809", rDressOffFashion);
			MsgUtil.addEventListener ("51404810", rFashionPrice);
		}

		private void onFashionLevel (object bc)
		{
			// Unlike the reply handlers, this tests for success directly; a failed push leaves
			// FashionUtil.msg unchanged.
			if (((ByteCode)bc).getErrorCode () == ErrorCode.SUCCESS) {
				Proto81400606 msg = MsgUtil.unSerialize (((ByteCode)bc).getBody (), typeof(Proto81400606)) as Proto81400606;
				// Stored before the notification is sent, so handlers of updateFashionLevel
				// already find FashionUtil.msg set.
				FashionUtil.msg = msg;
				SendNotification ("updateFashionLevel", msg);
			}
		}

		public void sGetFashionInfo (int type)
		{
			Proto11404801 req = new Proto11404801 ();
			// The sFashionInfo table takes its type from the reply's own field, not from this
			// argument.
			req.type = type;
			con.sendMsg (req);
		}

		public void sChangeFashionToForever (ToolVO vo)
		{
			Proto11404804 req = new Proto11404804 ();
			// ToolVO.id is a string; int.Parse throws before anything is sent if it is not a
			// decimal integer or is out of int range.
			req.id = int.Parse (vo.id);
			con.sendMsg (req);
		}

		public void sSaveFashion (ToolVO vo)
		{
			Proto11404802 req = new Proto11404802 ();
			req.id = int.Parse (vo.id);
			con.sendMsg (req);
		}

		public void sGetTitleInfo ()
		{
			// The title list request carries no fields, so a bare BaseCmd with the command code is
			// sent instead of a proto.
			BaseCmd cmd = new BaseCmd (11404805);
			con.sendMsg (cmd);
		}

		public void sGetOneTitle (int id)
		{
			Proto11404808 req = new Proto11404808 ();
			req.id = id;
			con.sendMsg (req);
		}

		public void sChooseTitle (TitleVo vo)
		{
			Proto11404806 req = new Proto11404806 ();
			req.id = vo.id;
			con.sendMsg (req);
		}

		public void sDropTitle (TitleVo vo)
		{
			Proto11404807 req = new Proto11404807 ();
			req.id = vo.id;
			con.sendMsg (req);
		}

		public void sDressOffFashion (ToolVO vo)
		{
			Proto11404809 req = new Proto11404809 ();
			req.id = int.Parse (vo.id);
			con.sendMsg (req);
		}

		public void sGetFashionPrice (int id)
		{
			Proto11404810 req = new Proto11404810 ();
			req.id = id;
			con.sendMsg (req);
		}

		// Replies with a non-zero error code are dropped.
		private void rFashionInfo (object bc)
		{
			if (((ByteCode)bc).getErrorCode () != ErrorCode.SUCCESS)
				return;
			Proto51404801 msg = MsgUtil.unSerialize (((ByteCode)bc).getBody (), typeof(Proto51404801)) as Proto51404801;
			List<object> list = new List<object> ();
			// Every listed fashion goes through keepFashion, so besides the list for the window,
			// fashionDic gets or replaces an entry per id.
			foreach (ProtoFashion fashion in msg.list)
				list.Add (keepFashion (fashion));
			Hashtable table = new Hashtable ();
			table ["type"] = msg.type;
			table ["list"] = list;
			SendNotification ("sFashionInfo", table);
		}

		private void rSaveFashion (object bc)
		{
			if (((ByteCode)bc).getErrorCode () != ErrorCode.SUCCESS)
				return;
			Proto51404802 msg = MsgUtil.unSerialize (((ByteCode)bc).getBody (), typeof(Proto51404802)) as Proto51404802;
			// Only the id string is sent; the updated PackUpdateVO is found through
			// FashionUtil.fashionDic, where keepFashion has just replaced it.
			SendNotification ("updateSingleItem", keepFashion (msg.fashion).id);
		}

		private void rChangeFashionToForever (object bc)
		{
			if (((ByteCode)bc).getErrorCode () != ErrorCode.SUCCESS)
				return;
			Proto51404804 msg = MsgUtil.unSerialize (((ByteCode)bc).getBody (), typeof(Proto51404804)) as Proto51404804;
			SendNotification ("updateSingleItem", keepFashion (msg.fashion).id);
		}

		private void rDressOffFashion (object bc)
		{
			if (((ByteCode)bc).getErrorCode () != ErrorCode.SUCCESS)
				return;
			Proto51404809 msg = MsgUtil.unSerialize (((ByteCode)bc).getBody (), typeof(Proto51404809)) as Proto51404809;
			SendNotification ("updateSingleItem", keepFashion (msg.fashion).id);
		}

		/// <summary>The price the fashion cells read from FashionUtil when clicked.</summary>
		private void rFashionPrice (object bc)
		{
			if (((ByteCode)bc).getErrorCode () != ErrorCode.SUCCESS)
				return;
			Proto51404810 msg = MsgUtil.unSerialize (((ByteCode)bc).getBody (), typeof(Proto51404810)) as Proto51404810;
			PackUpdateVO vo;
			// The lookup key is the id as a string, e.g. msg.id 305 looks up "305"; an id not yet
			// in fashionDic has its price dropped.
			if (FashionUtil.fashionDic.TryGetValue (msg.id.ToString (), out vo)) {
				// The stored FashionVo is changed in place, and no notification follows.
				vo.equipData.fashionVo.price = msg.price;
				vo.equipData.fashionVo.shop_type = msg.shop_type;
			}
		}

		private void rTitleInfo (object bc)
		{
			if (((ByteCode)bc).getErrorCode () != ErrorCode.SUCCESS)
				return;
			Proto51404805 msg = MsgUtil.unSerialize (((ByteCode)bc).getBody (), typeof(Proto51404805)) as Proto51404805;
			List<object> list = new List<object> ();
			foreach (ProtoTitle title in msg.list)
				list.Add (toTitleVo (title));
			Hashtable table = new Hashtable ();
			// Always 22 for titles, while the fashion table takes its type from the reply.
			table ["type"] = 22;
			table ["list"] = list;
			SendNotification ("refreshTitleList", table);
		}

		private void rChooseTitle (object bc)
		{
			if (((ByteCode)bc).getErrorCode () != ErrorCode.SUCCESS)
				return;
			Proto51404806 msg = MsgUtil.unSerialize (((ByteCode)bc).getBody (), typeof(Proto51404806)) as Proto51404806;
			// Same notification as rDropTitle; only the returned TitleVo tells the two apart.
			SendNotification ("setCurrentTitleImage", toTitleVo (msg.title));
		}

		private void rDropTitle (object bc)
		{
			if (((ByteCode)bc).getErrorCode () != ErrorCode.SUCCESS)
				return;
			Proto51404807 msg = MsgUtil.unSerialize (((ByteCode)bc).getBody (), typeof(Proto51404807)) as Proto51404807;
			SendNotification ("setCurrentTitleImage", toTitleVo (msg.title));
		}

		private void rOneTitle (object bc)
		{
			if (((ByteCode)bc).getErrorCode () != ErrorCode.SUCCESS)
				return;
			Proto51404808 msg = MsgUtil.unSerialize (((ByteCode)bc).getBody (), typeof(Proto51404808)) as Proto51404808;
			TitleVo vo = toTitleVo (msg.title);
			// TitlePanel.setTitleInfo runs before setCurrentTitle is sent.
			TitlePanel.setTitleInfo (vo);
			SendNotification ("setCurrentTitle", vo);
		}

		/// <summary>A fashion of a reply as the fashion cells read it, kept by id in FashionUtil.</summary>
		private PackUpdateVO keepFashion (ProtoFashion fashion)
		{
			FashionVo fashionVo = new FashionVo ();
			fashionVo.type = fashion.type;
			fashionVo.serverLeftTime = fashion.serverLeftTime;
			fashionVo.part = fashion.part;
			fashionVo.permant = fashion.permant;
			fashionVo.can_convert = fashion.can_convert;
			fashionVo.exipre_exist = fashion.exipre_exist;
			fashionVo.configTime = fashion.configTime;
			fashionVo.show = fashion.show;
			fashionVo.price = fashion.price;
			fashionVo.shop_type = fashion.shop_type;
			// The id becomes its string form, e.g. 305 to "305", which is also the fashionDic key;
			// the other arguments are always 0, 0 and 1.
			PackUpdateVO vo = new PackUpdateVO (0, 0, fashion.id.ToString (), 1);
			vo.equipData = new PackEquipUpdateVO ();
			vo.equipData.fashionVo = fashionVo;
			// The indexer replaces an earlier entry with the same id, where Add would throw.
			FashionUtil.fashionDic [vo.id] = vo;
			return vo;
		}

		private TitleVo toTitleVo (ProtoTitle title)
		{
			// A plain field copy; titles are not cached anywhere, unlike fashions.
			TitleVo vo = new TitleVo ();
			vo.id = title.id;
			vo.type = title.type;
			vo.desc = title.desc;
			vo.output = title.output;
			vo.serverLeftTime = title.serverLeftTime;
			vo.is_current = title.is_current;
			vo.act = title.act;
			return vo;
		}
	}
}
