using System.Collections;
using System.Collections.Generic;
using PureMVC.Patterns;
using Proto;
using AssemblyCSharp;

/// <summary>
/// Pet requests and replies. The requests whose message the caller builds are sent unchanged, and
/// the luck request goes as a bare command; the pet list, details, rename, release, fight or rest,
/// growth, soul, skill lock, fusion and feeding requests are sent with what their windows give (a
/// pet's own requests with the chosen pet's id, MountAndPetDataCenter.currentSelectPet), and
/// their replies go to the pet window. Nothing sends the skill list, comprehend, skill pack, fuse
/// all and skill move requests.
/// </summary>
public class CutePetProxy : Proxy
{
	public new const string NAME = "CutePetProxy";

	private IConnection con;

	public CutePetProxy () : base (NAME)
	{
		con = ConnectionManager.getConnection ("default");
		MsgUtil.addEventListener ("51400502", rPetLists);
		MsgUtil.addEventListener ("51405001", rPetDetailInfo);
		MsgUtil.addEventListener ("51405003", rChangePetName);
		MsgUtil.addEventListener ("51405004", rReleasePet);
		MsgUtil.addEventListener ("51405005", rPetFightORrest);
		MsgUtil.addEventListener ("51405006", rGrowUp);
		MsgUtil.addEventListener ("51405007", rRefinePetSoulInfo);
		MsgUtil.addEventListener ("51405008", rForgeSoul);
		MsgUtil.addEventListener ("51405009", rGrowUpInfo);
		MsgUtil.addEventListener ("51405022", rPetFuse);
		MsgUtil.addEventListener ("51405027", rFuseWindowData);
		MsgUtil.addEventListener ("51400510", rCreatePetSkill);
		MsgUtil.addEventListener ("51400513", rGetLuck);
		MsgUtil.addEventListener ("51400522", rBuyFuse);
		MsgUtil.addEventListener ("51400525", rPetEggFuse);
	}

	public void sPetDetailInfo ()
	{
		Proto11405001 req = new Proto11405001 ();
		req.petId = MountAndPetDataCenter.currentSelectPet;
		con.sendMsg (req);
	}

	public void sPetLists ()
	{
		BaseCmd cmd = new BaseCmd (11400502);
		con.sendMsg (cmd);
	}

	public void sChangePetName (string name)
	{
		Proto11405003 req = new Proto11405003 ();
		req.name = name;
		req.petId = MountAndPetDataCenter.currentSelectPet;
		con.sendMsg (req);
	}

	public void sReleasePet ()
	{
		Proto11405004 req = new Proto11405004 ();
		req.petId = MountAndPetDataCenter.currentSelectPet;
		con.sendMsg (req);
	}

	public void getGrowUpinfo ()
	{
		Proto11405009 req = new Proto11405009 ();
		req.petId = MountAndPetDataCenter.currentSelectPet;
		con.sendMsg (req);
	}

	public void growUpHandler (int type)
	{
		Proto11405006 req = new Proto11405006 ();
		req.type = type;
		req.petId = MountAndPetDataCenter.currentSelectPet;
		con.sendMsg (req);
	}

	public void sRefinePetSoulInfo ()
	{
		Proto11405007 req = new Proto11405007 ();
		req.petId = MountAndPetDataCenter.currentSelectPet;
		con.sendMsg (req);
	}

	public void sForgeSoul (int type)
	{
		Proto11405008 req = new Proto11405008 ();
		req.type = type;
		req.petId = MountAndPetDataCenter.currentSelectPet;
		con.sendMsg (req);
	}

	public void sPetFightORrest ()
	{
		Proto11405005 req = new Proto11405005 ();
		req.petId = MountAndPetDataCenter.currentSelectPet;
		con.sendMsg (req);
	}

	public void sPetSkillList ()
	{
	}

	public void sPetSkillComprehend (int type)
	{
	}

	public void sPetSkillPackList ()
	{
	}

	/// <summary>The skill pack cell has already flipped its own copy of the lock.</summary>
	public void sLockPetSkill (int index)
	{
		Proto11405013 req = new Proto11405013 ();
		req.index = index;
		con.sendMsg (req);
	}

	public void sFuseAllPetSkill (int type)
	{
	}

	public void sAddPetSkillList (PetSkillFuseVO vo)
	{
	}

	public void sEatPetSkillList (PetSkillFuseVO vo)
	{
	}

	public void sAddPetSkillPack (PetSkillFuseVO vo)
	{
	}

	public void sEatPetSkillPack (PetSkillFuseVO vo)
	{
	}

	public void sPetSkillEat (PetSkillFuseVO vo)
	{
	}

	public void slistEatList (PetSkillFuseVO vo)
	{
	}

	public void sPetSkillPackMove (PetSkillFuseVO vo)
	{
	}

	public void sPetFuse (object data)
	{
		Hashtable table = data as Hashtable;
		Proto11405022 req = new Proto11405022 ();
		req.combine_flag = (int)table ["combine_flag"];
		req.main_beast = (long)table ["main_beast"];
		req.sub_beast = (long)table ["sub_beast"];
		con.sendMsg (req);
	}

	public void sPetSkillListMove (PetSkillFuseVO vo)
	{
	}

	public void sPetMove (Hashtable data)
	{
	}

	public void sEatPetSkill (Hashtable data)
	{
	}

	public void sGetFuseWindowData (long petId)
	{
		Proto11405027 req = new Proto11405027 ();
		req.petId = petId;
		con.sendMsg (req);
	}

	/// <summary>
	/// The caller builds the whole message, and it is sent unchanged; the same holds for the
	/// requests below that take a message.
	/// </summary>
	public void sPanelMoney (Proto11400152 data)
	{
		con.sendMsg (data);
	}

	public void sBuyFuse (Proto11400522 data)
	{
		con.sendMsg (data);
	}

	public void sSendProtect (Proto11400523 data)
	{
		con.sendMsg (data);
	}

	public void sDeleteSkill (Proto11400509 data)
	{
		con.sendMsg (data);
	}

	public void sAddSkill (Proto11400504 data)
	{
		con.sendMsg (data);
	}

	public void sCreatePetSkill (Proto11400510 data)
	{
		con.sendMsg (data);
	}

	public void sChooseSkill (Proto11400511 data)
	{
		con.sendMsg (data);
	}

	public void sMixSkill (Proto11400512 data)
	{
		con.sendMsg (data);
	}

	public void sPetEggFuse (Proto11400525 data)
	{
		con.sendMsg (data);
	}

	/// <summary>
	/// Asks for the current luck value of skill copying; the reply lights the stars of GetSkillWindow.
	/// </summary>
	public void sGetLuck ()
	{
		BaseCmd cmd = new BaseCmd (11400513);
		con.sendMsg (cmd);
	}

	// Replies with a non-zero error code are dropped.
	/// <summary>The pets go to the pet window's list, and the whole reply to the evolution window.</summary>
	private void rPetLists (object bc)
	{
		if (((ByteCode)bc).getErrorCode () != ErrorCode.SUCCESS)
			return;
		Proto51400502 msg = MsgUtil.unSerialize (((ByteCode)bc).getBody (), typeof(Proto51400502)) as Proto51400502;
		petsEvolutionWindow.setData (msg);
		SendNotification ("rGetPetLIst", keepPets (msg.beast_set));
	}

	/// <summary>The details are the shown pet's (MountAndPetDataCenter.currentVO) for the pet tabs.</summary>
	private void rPetDetailInfo (object bc)
	{
		if (((ByteCode)bc).getErrorCode () != ErrorCode.SUCCESS)
			return;
		Proto51405001 msg = MsgUtil.unSerialize (((ByteCode)bc).getBody (), typeof(Proto51405001)) as Proto51405001;
		PetDetailInfoVO vo = new PetDetailInfoVO ();
		vo.petID = msg.petID;
		vo.petTypeID = msg.petTypeID;
		vo.petName = msg.petName;
		vo.beastLevel = msg.beastLevel;
		vo.evolveLvl = msg.evolveLvl;
		vo.beastAbility = msg.beastAbility;
		vo.beastGrowth = msg.beastGrowth;
		vo.ability_trans_rate = msg.ability_trans_rate;
		vo.actionState = msg.actionState;
		vo.is_guard = msg.is_guard;
		vo.attack = msg.attack;
		vo.crite = msg.crite;
		vo.hit = msg.hit;
		vo.elementAtack = msg.elementAtack;
		vo.growgrowth_attack = msg.growgrowth_attack;
		vo.growth_crit = msg.growth_crit;
		vo.growth_hit = msg.growth_hit;
		vo.skySoul = msg.skySoul;
		vo.earthSoul = msg.earthSoul;
		vo.liftSoul = msg.liftSoul;
		vo.skySoulValue = msg.skySoulValue;
		vo.earthSoulValue = msg.earthSoulValue;
		vo.lifeSoulValue = msg.lifeSoulValue;
		vo.conbine_value = msg.conbine_value;
		vo.total_value = msg.total_value;
		vo.skill_block = msg.skill_block;
		vo.skillList = msg.skillList;
		MountAndPetDataCenter.currentVO = vo;
		SendNotification ("rGetPetInfo", vo);
	}

	private void rChangePetName (object bc)
	{
		if (((ByteCode)bc).getErrorCode () != ErrorCode.SUCCESS)
			return;
		SendNotification ("enableChangeNameBtn");
	}

	/// <summary>The pets that are left.</summary>
	private void rReleasePet (object bc)
	{
		if (((ByteCode)bc).getErrorCode () != ErrorCode.SUCCESS)
			return;
		Proto51405004 msg = MsgUtil.unSerialize (((ByteCode)bc).getBody (), typeof(Proto51405004)) as Proto51405004;
		SendNotification ("rGetPetLIst", keepPets (msg.beast_set));
	}

	/// <summary>The pets with the shown one's new state.</summary>
	private void rPetFightORrest (object bc)
	{
		if (((ByteCode)bc).getErrorCode () != ErrorCode.SUCCESS)
			return;
		Proto51405005 msg = MsgUtil.unSerialize (((ByteCode)bc).getBody (), typeof(Proto51405005)) as Proto51405005;
		SendNotification ("rGetPetLIst", keepPets (msg.beast_set));
	}

	private void rGrowUp (object bc)
	{
		sendGrowUp (bc, "rPromotoPetGrowUp");
	}

	private void rGrowUpInfo (object bc)
	{
		sendGrowUp (bc, "rGetPetGrowUp");
	}

	/// <summary>The growth's info and its promotion are answered alike (Proto51405006).</summary>
	private void sendGrowUp (object bc, string name)
	{
		if (((ByteCode)bc).getErrorCode () != ErrorCode.SUCCESS)
			return;
		Proto51405006 msg = MsgUtil.unSerialize (((ByteCode)bc).getBody (), typeof(Proto51405006)) as Proto51405006;
		PetGrowUpVO vo = new PetGrowUpVO ();
		vo.petName = msg.petName;
		vo.petID = msg.petID;
		vo.petTypeID = msg.petTypeID;
		vo.growth_level = msg.growth_level;
		vo.growth_value = msg.growth_value;
		vo.index = msg.index;
		vo.success_flag = msg.success_flag;
		vo.change_value = msg.change_value;
		vo.upgrade_flag = msg.upgrade_flag;
		SendNotification (name, vo);
	}

	private void rRefinePetSoulInfo (object bc)
	{
		sendSoul (bc, "rGetPetSoul");
	}

	private void rForgeSoul (object bc)
	{
		sendSoul (bc, "rUpdatePetSoul");
	}

	/// <summary>The soul's info and its refining are answered alike (Proto51405007).</summary>
	private void sendSoul (object bc, string name)
	{
		if (((ByteCode)bc).getErrorCode () != ErrorCode.SUCCESS)
			return;
		Proto51405007 msg = MsgUtil.unSerialize (((ByteCode)bc).getBody (), typeof(Proto51405007)) as Proto51405007;
		PetSoulVO vo = new PetSoulVO ();
		vo.sky_soul = msg.sky_soul;
		vo.sky_value = msg.sky_value;
		vo.earth_soul = msg.earth_soul;
		vo.earth_value = msg.earth_value;
		vo.life_soul = msg.life_soul;
		vo.life_value = msg.life_value;
		vo.refine_flag = msg.refine_flag;
		vo.soul_type = msg.soul_type;
		vo.refine_value = msg.refine_value;
		SendNotification (name, vo);
	}

	private void rPetFuse (object bc)
	{
		if (((ByteCode)bc).getErrorCode () != ErrorCode.SUCCESS)
			return;
		SendNotification ("rFusePetSuss");
	}

	/// <summary>The feeding window's slots and progress, as a bought pill's reply gives them.</summary>
	private void rFuseWindowData (object bc)
	{
		if (((ByteCode)bc).getErrorCode () != ErrorCode.SUCCESS)
			return;
		Proto51405027 msg = MsgUtil.unSerialize (((ByteCode)bc).getBody (), typeof(Proto51405027)) as Proto51405027;
		Proto51400522 data = new Proto51400522 ();
		data.combine_value = msg.combine_value;
		data.total_value = msg.total_value;
		if (PetFuseAddWindow.instance != null)
			PetFuseAddWindow.instance.SetData (data);
	}

	/// <summary>The pets by id in MountAndPetDataCenter, and as the list the pet window shows.</summary>
	private List<object> keepPets (List<ProtoBaseBeastInfo> pets)
	{
		MountAndPetDataCenter._petDetailInfoDic = new Dictionary<long, ProtoBaseBeastInfo> ();
		foreach (ProtoBaseBeastInfo pet in pets)
			MountAndPetDataCenter._petDetailInfoDic [pet.beast_id] = pet;
		return new List<object> (pets);
	}

	private void rCreatePetSkill (object bc)
	{
		if (((ByteCode)bc).getErrorCode () != ErrorCode.SUCCESS)
			return;
		Proto51400510 msg = MsgUtil.unSerialize (((ByteCode)bc).getBody (), typeof(Proto51400510)) as Proto51400510;
		if (GetSkillWindow.instance != null)
			GetSkillWindow.instance.SetData (msg);
	}

	private void rGetLuck (object bc)
	{
		if (((ByteCode)bc).getErrorCode () != ErrorCode.SUCCESS)
			return;
		Proto51400513 msg = MsgUtil.unSerialize (((ByteCode)bc).getBody (), typeof(Proto51400513)) as Proto51400513;
		if (GetSkillWindow.instance != null)
			GetSkillWindow.instance.SetLuckData (msg);
	}

	private void rBuyFuse (object bc)
	{
		if (((ByteCode)bc).getErrorCode () != ErrorCode.SUCCESS)
			return;
		Proto51400522 msg = MsgUtil.unSerialize (((ByteCode)bc).getBody (), typeof(Proto51400522)) as Proto51400522;
		if (PetFuseAddWindow.instance != null)
			PetFuseAddWindow.instance.SetData (msg);
	}

	private void rPetEggFuse (object bc)
	{
		if (((ByteCode)bc).getErrorCode () != ErrorCode.SUCCESS)
			return;
		Proto51400525 msg = MsgUtil.unSerialize (((ByteCode)bc).getBody (), typeof(Proto51400525)) as Proto51400525;
		SendNotification ("rPetEggFuse", msg);
	}
}
