using System.Collections;
using PureMVC.Patterns;
using Proto;
using AssemblyCSharp;

/// <summary>
/// Pet requests and replies. The requests whose message the caller builds are sent unchanged, and
/// the luck request goes as a bare command. The project names no message for the other pet
/// requests (pet list and details, growth, soul, skill list, skill moves and fusion data), so those
/// send nothing.
/// </summary>
public class CutePetProxy : Proxy
{
	public new const string NAME = "CutePetProxy";

	private IConnection con;

	public CutePetProxy () : base (NAME)
	{
		con = ConnectionManager.getConnection ("default");
		MsgUtil.addEventListener ("51400510", rCreatePetSkill);
		MsgUtil.addEventListener ("51400513", rGetLuck);
		MsgUtil.addEventListener ("51400522", rBuyFuse);
		MsgUtil.addEventListener ("51400525", rPetEggFuse);
	}

	public void sPetDetailInfo ()
	{
	}

	public void sPetLists ()
	{
	}

	public void sChangePetName (string name)
	{
	}

	public void sReleasePet ()
	{
	}

	public void getGrowUpinfo ()
	{
	}

	public void growUpHandler (int type)
	{
	}

	public void sRefinePetSoulInfo ()
	{
	}

	public void sForgeSoul (int type)
	{
	}

	public void sPetFightORrest ()
	{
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

	public void sLockPetSkill (int index)
	{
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
	private void rCreatePetSkill (object bc)
	{
		if (((ByteCode)bc).getErrorCode () != 0)
			return;
		Proto51400510 msg = MsgUtil.unSerialize (((ByteCode)bc).getBody (), typeof(Proto51400510)) as Proto51400510;
		if (GetSkillWindow.instance != null)
			GetSkillWindow.instance.SetData (msg);
	}

	private void rGetLuck (object bc)
	{
		if (((ByteCode)bc).getErrorCode () != 0)
			return;
		Proto51400513 msg = MsgUtil.unSerialize (((ByteCode)bc).getBody (), typeof(Proto51400513)) as Proto51400513;
		if (GetSkillWindow.instance != null)
			GetSkillWindow.instance.SetLuckData (msg);
	}

	private void rBuyFuse (object bc)
	{
		if (((ByteCode)bc).getErrorCode () != 0)
			return;
		Proto51400522 msg = MsgUtil.unSerialize (((ByteCode)bc).getBody (), typeof(Proto51400522)) as Proto51400522;
		if (PetFuseAddWindow.instance != null)
			PetFuseAddWindow.instance.SetData (msg);
	}

	private void rPetEggFuse (object bc)
	{
		if (((ByteCode)bc).getErrorCode () != 0)
			return;
		Proto51400525 msg = MsgUtil.unSerialize (((ByteCode)bc).getBody (), typeof(Proto51400525)) as Proto51400525;
		SendNotification ("rPetEggFuse", msg);
	}
}
