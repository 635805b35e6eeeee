using System.Collections;
using System.Collections.Generic;
using AssemblyCSharp;
using Proto;
using PureMVC.Patterns;

/// <summary>
/// Faction requests and their replies: the guild list, joining and creating, the own guild's
/// hall, members, log, donation, shop, skills, posts and renaming, the salary, the guild guard
/// and the entries of the guild's scenes.
/// The paged faction ranking's reply is named in the project (FactionListPopup reads
/// Proto50100633).
/// </summary>
public class FactionProxy : PureMVC.Patterns.Proxy
{
	public new const string NAME = "FactionProxy";

	IConnection con;

	public FactionProxy () : base (NAME)
	{
		con = ConnectionManager.getConnection ("default");
		MsgUtil.addEventListener ("50100633", rCrystalFactionList);//仙盟排行
		MsgUtil.addEventListener ("51405901", rFactionList);
		MsgUtil.addEventListener ("51405902", rJoinInFaction);
		MsgUtil.addEventListener ("51405904", rCreateFaction);
		MsgUtil.addEventListener ("51405907", rFactionDonate);
		MsgUtil.addEventListener ("51405908", rGetFactionShopInfo);
		MsgUtil.addEventListener ("51405910", rFactionSkill);
		MsgUtil.addEventListener ("51405911", rLearnFactionSkill);
		MsgUtil.addEventListener ("51405912", rMemberManager);
		MsgUtil.addEventListener ("51405913", rMyFactionInfo);
		MsgUtil.addEventListener ("51405917", rFactionLog);
		MsgUtil.addEventListener ("51405931", rSalaryFaction);
		MsgUtil.addEventListener ("51405932", rDonateLeft);
		MsgUtil.addEventListener ("51405935", rFactionProtectWinInfo);
		MsgUtil.addEventListener ("51405936", rFactionProtectWinInfo);
		MsgUtil.addEventListener ("51405938", rFactionProtectRank);
		MsgUtil.addEventListener ("51405941", rRenameFaction);
	}

	/// <param name="pageIndex">the page asked for, from 1</param>
	public void sCrystalFactionList (int pageIndex)
	{
		Proto10100633 msg = new Proto10100633 ();
		msg.page_index = pageIndex;
		con.sendMsg<Proto10100633> (msg);
	}

	/// <param name="arr">the page and 1 for joinable guilds only, else 0</param>
	public void sFactionList (List<int> arr)
	{
		Proto11405901 msg = new Proto11405901 ();
		msg.pageId = arr [0];
		msg.checkbox = arr [1];
		con.sendMsg<Proto11405901> (msg);
	}

	/// <param name="list">the indexes of the guilds applied to</param>
	public void sJoinInFaction (IList list)
	{
		Proto11405902 msg = new Proto11405902 ();
		foreach (object index in list) {
			msg.list.Add ((long)index);
		}
		con.sendMsg<Proto11405902> (msg);
	}

	public void sCancelJoinInFaction (long index)
	{
		Proto11405903 msg = new Proto11405903 ();
		msg.index = index;
		con.sendMsg<Proto11405903> (msg);
	}

	/// <param name="obj">name, intro and type (1 or 2) as CreateFactionWindow puts them</param>
	public void sCreateFaction (Hashtable obj)
	{
		Proto11405904 msg = new Proto11405904 ();
		msg.name = (string)obj ["name"];
		msg.intro = (string)obj ["intro"];
		msg.type = (int)obj ["type"];
		con.sendMsg<Proto11405904> (msg);
	}

	/// <param name="ht">count, isBroadcast (1 announces it) and type (0 copper, 1 gold)</param>
	public void sFactionDonate (Hashtable ht)
	{
		Proto11405907 msg = new Proto11405907 ();
		msg.count = (int)ht ["count"];
		msg.isBroadcast = (int)ht ["isBroadcast"];
		msg.type = (int)ht ["type"];
		con.sendMsg<Proto11405907> (msg);
	}

	/// <param name="type">the shop page shown</param>
	public void sGetFactionShopInfo (string type)
	{
		Proto11405908 msg = new Proto11405908 ();
		msg.type = type;
		con.sendMsg<Proto11405908> (msg);
	}

	/// <param name="tableS">type (the shop), id (the goods) and count</param>
	public void sExchangeFactionShop (Hashtable tableS)
	{
		Proto11405909 msg = new Proto11405909 ();
		msg.type = (int)tableS ["type"];
		msg.id = (int)tableS ["id"];
		msg.count = (int)tableS ["count"];
		con.sendMsg<Proto11405909> (msg);
	}

	/// <summary>The guild's skills and their levels.</summary>
	public void sFactionSkill ()
	{
		con.sendMsg<BaseCmd> (new BaseCmd (11405910));
	}

	public void sLearnFactionSkill (int id)
	{
		Proto11405911 msg = new Proto11405911 ();
		msg.id = id;
		con.sendMsg<Proto11405911> (msg);
	}

	public void sMemberManager (int currentPage)
	{
		Proto11405912 msg = new Proto11405912 ();
		msg.currentPage = currentPage;
		con.sendMsg<Proto11405912> (msg);
	}

	/// <param name="id">the member whose post is changed</param>
	public void sfactionPostMan (long id)
	{
		Proto11405914 msg = new Proto11405914 ();
		msg.id = id;
		con.sendMsg<Proto11405914> (msg);
	}

	/// <param name="id">the member who becomes the leader</param>
	public void sfactionChangeToLeager (long id)
	{
		Proto11405915 msg = new Proto11405915 ();
		msg.id = id;
		con.sendMsg<Proto11405915> (msg);
	}

	/// <param name="id">the role of the member who leaves</param>
	public void sLeaveFaction (long id)
	{
		Proto11405916 msg = new Proto11405916 ();
		msg.id = id;
		con.sendMsg<Proto11405916> (msg);
	}

	public void sFactionLog (int currentPage)
	{
		Proto11405917 msg = new Proto11405917 ();
		msg.currentPage = currentPage;
		con.sendMsg<Proto11405917> (msg);
	}

	/// <param name="page">the page of applicants</param>
	public void sFactionAudit (int page)
	{
		Proto11405918 msg = new Proto11405918 ();
		msg.page = page;
		con.sendMsg<Proto11405918> (msg);
	}

	/// <param name="index">the treasure map's place in the pack</param>
	public void sUseTreasureMapGood (int index)
	{
		Proto11405926 msg = new Proto11405926 ();
		msg.index = index;
		con.sendMsg<Proto11405926> (msg);
	}

	/// <summary>The automatic acceptance of applicants as FactionUtil keeps it.</summary>
	public void sFactionAccept ()
	{
		Proto11405933 msg = new Proto11405933 ();
		msg.isAutoAccept = FactionUtil.isAutoAccept;
		msg.autoAcceptFighting = FactionUtil.autoAcceptFighting;
		con.sendMsg<Proto11405933> (msg);
	}

	public void sOpenFactionProtect (int mode)
	{
		Proto11405936 msg = new Proto11405936 ();
		msg.mode = mode;
		con.sendMsg<Proto11405936> (msg);
	}

	/// <summary>The page asked for is FactionWarUtil's.</summary>
	public void sFactionProtectRank ()
	{
		Proto11405938 msg = new Proto11405938 ();
		msg.page = FactionWarUtil.page;
		con.sendMsg<Proto11405938> (msg);
	}

	/// <param name="param">the rename card's place in the pack and the new name</param>
	public void sRenameFaction (List<string> param)
	{
		Proto11405941 msg = new Proto11405941 ();
		msg.index = int.Parse (param [0]);
		msg.name = param [1];
		con.sendMsg<Proto11405941> (msg);
	}

	/// <summary>Enters another guild's manor; the server answers with the role's new scene.</summary>
	public void sEnterOtherFaction (long league_index)
	{
		Proto11405943 msg = new Proto11405943 ();
		msg.league_index = league_index;
		con.sendMsg<Proto11405943> (msg);
	}

	/// <summary>The role's guild, for its hall.</summary>
	public void sMyFactionInfo ()
	{
		con.sendMsg<BaseCmd> (new BaseCmd (11405913));
	}

	/// <summary>Enters the guild's bonfire; the server answers with the role's new scene.</summary>
	public void sEnterFactionBorFire ()
	{
		con.sendMsg<BaseCmd> (new BaseCmd (11405922));
	}

	/// <summary>Enters the guild's guard; the server answers with the role's new scene.</summary>
	public void sEnterFactionGuard ()
	{
		con.sendMsg<BaseCmd> (new BaseCmd (11405930));
	}

	/// <summary>Joins the guild fight; the server answers with the role's new scene.</summary>
	public void sJoinFightFaction ()
	{
		con.sendMsg<BaseCmd> (new BaseCmd (11405923));
	}

	/// <summary>The treasure map's digging is done.</summary>
	public void sFinishTreasureMap ()
	{
		con.sendMsg<BaseCmd> (new BaseCmd (11405927));
	}

	/// <summary>Takes the salary; the reply says whether one still waits.</summary>
	public void sSalaryFaction ()
	{
		con.sendMsg<BaseCmd> (new BaseCmd (11405931));
	}

	/// <summary>What is left to donate today.</summary>
	public void sDonateLeft ()
	{
		con.sendMsg<BaseCmd> (new BaseCmd (11405932));
	}

	/// <summary>Enters the guild fight's second round; the server answers with the role's new scene.</summary>
	public void sJoinFightFactionQuan ()
	{
		con.sendMsg<BaseCmd> (new BaseCmd (11405934));
	}

	/// <summary>The guild guard's state and mode.</summary>
	public void sFactionProtectWinInfo ()
	{
		con.sendMsg<BaseCmd> (new BaseCmd (11405935));
	}

	/// <summary>Enters the guild guard; the server answers with the role's new scene.</summary>
	public void sEnterFactionProtect ()
	{
		con.sendMsg<BaseCmd> (new BaseCmd (11405937));
	}

	private void rCrystalFactionList (object bc)
	{
		if (((ByteCode)bc).getErrorCode () == ErrorCode.SUCCESS) {
			Proto50100633 msg = MsgUtil.unSerialize (((ByteCode)bc).getBody (), typeof(Proto50100633)) as Proto50100633;
			SendNotification ("rCrystal_FactionList", msg);
		}
	}

	private void rFactionList (object bc)
	{
		if (((ByteCode)bc).getErrorCode () != ErrorCode.SUCCESS) return;
		Proto51405901 msg = MsgUtil.unSerialize (((ByteCode)bc).getBody (), typeof(Proto51405901)) as Proto51405901;
		List<object> list = new List<object> ();
		foreach (ProtoFaction item in msg.list) {
			FactionVo vo = new FactionVo ();
			vo.index = item.index;
			vo.name = item.name;
			vo.count = item.count;
			vo.rank = item.rank;
			vo.leaderName = item.leaderName;
			vo.lvl = item.lvl;
			vo.fighting = item.fighting;
			vo.isApply = item.isApply;
			list.Add (vo);
		}
		FactionUtil.rFactionList (page (msg.pageNow, msg.totalPages, list));
	}

	/// <summary>
	/// Index 0: the applications wait for the guilds' answers and the rows stay applied. Else the
	/// role has joined that guild, its other applications are void and the rows are reset.
	/// </summary>
	private void rJoinInFaction (object bc)
	{
		if (((ByteCode)bc).getErrorCode () != ErrorCode.SUCCESS) return;
		Proto51405902 msg = MsgUtil.unSerialize (((ByteCode)bc).getBody (), typeof(Proto51405902)) as Proto51405902;
		if (msg.index == 0) return;
		FactionVo vo = PlayerData.getInstance ().data.factionVo;
		vo.hasFaction = true;
		vo.index = msg.index;
		vo.name = msg.name;
		SendNotification ("rJoinInFaction");
	}

	/// <summary>The new guild is the role's: the guild window opens over the list.</summary>
	private void rCreateFaction (object bc)
	{
		if (((ByteCode)bc).getErrorCode () != ErrorCode.SUCCESS) return;
		Proto51405904 msg = MsgUtil.unSerialize (((ByteCode)bc).getBody (), typeof(Proto51405904)) as Proto51405904;
		FactionVo vo = PlayerData.getInstance ().data.factionVo;
		vo.hasFaction = true;
		vo.index = msg.index;
		vo.name = msg.name;
		FactionUtil.rCreateFaction ();
	}

	private void rFactionDonate (object bc)
	{
		if (((ByteCode)bc).getErrorCode () != ErrorCode.SUCCESS) return;
		SendNotification ("rFactionDonate");
	}

	private void rGetFactionShopInfo (object bc)
	{
		if (((ByteCode)bc).getErrorCode () != ErrorCode.SUCCESS) return;
		Proto51405908 msg = MsgUtil.unSerialize (((ByteCode)bc).getBody (), typeof(Proto51405908)) as Proto51405908;
		List<object> list = new List<object> ();
		foreach (ProtoFactionShopItem item in msg.list) {
			FactionShopListVO vo = new FactionShopListVO ();
			vo.id = item.id;
			vo.materialType = item.materialType;
			vo.times = item.times;
			vo.shopType = item.shopType;
			vo.bind = item.bind;
			vo.lvl = item.lvl;
			vo.donateCost = item.donateCost;
			vo.price = item.price;
			list.Add (vo);
		}
		Hashtable ht = new Hashtable ();
		ht ["list"] = list;
		SendNotification ("rGetFactionShopInfo", ht);
	}

	/// <summary>The skills' levels as (skill id, level) pairs; the donation left to spend.</summary>
	private void rFactionSkill (object bc)
	{
		if (((ByteCode)bc).getErrorCode () != ErrorCode.SUCCESS) return;
		Proto51405910 msg = MsgUtil.unSerialize (((ByteCode)bc).getBody (), typeof(Proto51405910)) as Proto51405910;
		FactionUtil.currentDonate = msg.currentDonate;
		Hashtable ht = new Hashtable ();
		ht ["list"] = msg.list;
		SendNotification ("rFactionSkill", ht);
	}

	private void rLearnFactionSkill (object bc)
	{
		if (((ByteCode)bc).getErrorCode () != ErrorCode.SUCCESS) return;
		Proto51405911 msg = MsgUtil.unSerialize (((ByteCode)bc).getBody (), typeof(Proto51405911)) as Proto51405911;
		FactionUtil.currentDonate = msg.currentDonate;
		Hashtable ht = new Hashtable ();
		ht ["id"] = msg.id;
		ht ["lv"] = msg.lv;
		SendNotification ("rLearnFactionSkill", ht);
	}

	private void rMemberManager (object bc)
	{
		if (((ByteCode)bc).getErrorCode () != ErrorCode.SUCCESS) return;
		Proto51405912 msg = MsgUtil.unSerialize (((ByteCode)bc).getBody (), typeof(Proto51405912)) as Proto51405912;
		List<object> list = new List<object> ();
		foreach (ProtoFactionMember item in msg.list) {
			MemberItemVO vo = new MemberItemVO ();
			vo.id = item.id;
			vo.name = item.name;
			vo.post = item.post;
			vo.lv = item.lv;
			vo.fighting = item.fighting;
			vo.currentDonate = item.currentDonate;
			vo.totalDonate = item.totalDonate;
			vo.leftTime = item.leftTime;
			vo.gender = item.gender;
			list.Add (vo);
		}
		SendNotification ("rMemberManager", page (msg.pageNow, msg.totalPages, list));
	}

	/// <summary>The hall shows the role's guild as the role data holds it.</summary>
	private void rMyFactionInfo (object bc)
	{
		if (((ByteCode)bc).getErrorCode () != ErrorCode.SUCCESS) return;
		Proto51405913 msg = MsgUtil.unSerialize (((ByteCode)bc).getBody (), typeof(Proto51405913)) as Proto51405913;
		FactionVo vo = PlayerData.getInstance ().data.factionVo;
		vo.index = msg.index;
		vo.name = msg.name;
		vo.count = msg.count;
		vo.rank = msg.rank;
		vo.leaderName = msg.leaderName;
		vo.lvl = msg.lvl;
		vo.currentExp = msg.currentExp;
		vo.totalExp = msg.totalExp;
		vo.intro = msg.intro;
		vo.position = msg.position;
		vo.fighting = msg.fighting;
		SendNotification ("rMyFactionInfo");
	}

	private void rFactionLog (object bc)
	{
		if (((ByteCode)bc).getErrorCode () != ErrorCode.SUCCESS) return;
		Proto51405917 msg = MsgUtil.unSerialize (((ByteCode)bc).getBody (), typeof(Proto51405917)) as Proto51405917;
		List<object> list = new List<object> ();
		foreach (ProtoFactionLog item in msg.list) {
			Hashtable row = new Hashtable ();
			row ["content"] = item.content;
			row ["time"] = item.time;
			list.Add (row);
		}
		SendNotification ("rFactionLog", page (msg.pageNow, msg.totalPages, list));
	}

	private void rSalaryFaction (object bc)
	{
		if (((ByteCode)bc).getErrorCode () != ErrorCode.SUCCESS) return;
		Proto51405931 msg = MsgUtil.unSerialize (((ByteCode)bc).getBody (), typeof(Proto51405931)) as Proto51405931;
		SendNotification ("rSalaryFaction", msg.hasSalary);
	}

	/// <summary>What is left to donate today of each money, and the day's limits.</summary>
	private void rDonateLeft (object bc)
	{
		if (((ByteCode)bc).getErrorCode () != ErrorCode.SUCCESS) return;
		Proto51405932 msg = MsgUtil.unSerialize (((ByteCode)bc).getBody (), typeof(Proto51405932)) as Proto51405932;
		FactionUtil.donateCopperLeft = msg.donateCopperLeft;
		FactionUtil.donateGlodLeft = msg.donateGlodLeft;
		FactionUtil.toalCopper = msg.toalCopper;
		FactionUtil.toalGlod = msg.toalGlod;
		SendNotification ("rDonateLeft");
	}

	/// <summary>The guard's state and mode, asked for or after it is opened.</summary>
	private void rFactionProtectWinInfo (object bc)
	{
		if (((ByteCode)bc).getErrorCode () != ErrorCode.SUCCESS) return;
		Proto51405935 msg = MsgUtil.unSerialize (((ByteCode)bc).getBody (), typeof(Proto51405935)) as Proto51405935;
		Hashtable ht = new Hashtable ();
		ht ["state"] = msg.state;
		ht ["mode"] = msg.mode;
		SendNotification ("rFactionProtectWinInfo", ht);
	}

	private void rFactionProtectRank (object bc)
	{
		if (((ByteCode)bc).getErrorCode () != ErrorCode.SUCCESS) return;
		Proto51405938 msg = MsgUtil.unSerialize (((ByteCode)bc).getBody (), typeof(Proto51405938)) as Proto51405938;
		FactionWarUtil.totalPage = msg.totalPage;
		List<object> list = new List<object> ();
		foreach (ProtoFactionProtectRank item in msg.list) {
			RankInfoVO vo = new RankInfoVO ();
			vo.lastRankHang = item.lastRankHang;
			vo.rankName = item.rankName;
			vo.rankFighting = item.rankFighting;
			list.Add (vo);
		}
		SendNotification ("rFactionProtectRank", list);
	}

	/// <summary>The guild is renamed: the rename window closes.</summary>
	private void rRenameFaction (object bc)
	{
		if (((ByteCode)bc).getErrorCode () != ErrorCode.SUCCESS) return;
		ChangeNamePopUp.getInstance ().destroy ();
	}

	/// <summary>A page of a list as the windows read it: pageNow, totalPages and list.</summary>
	private static Hashtable page (int pageNow, int totalPages, List<object> list)
	{
		Hashtable ht = new Hashtable ();
		ht ["pageNow"] = pageNow;
		ht ["totalPages"] = totalPages;
		ht ["list"] = list;
		return ht;
	}
}
