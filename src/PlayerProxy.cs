// The project's own proxy of the role's own messages: the heartbeat, the random role name and the answers to the role's attacks.
using PureMVC.Patterns;
using AssemblyCSharp;
using Proto;

public class PlayerProxy : Proxy
{
	public new const string NAME = "PlayerProxy";

	/// <summary>
	/// The skill of the last attack the server refused; it is not offered again.
	/// </summary>
	public static int errorSkillId = 0;

	/// <summary>
	/// The skill of the last attack sent.
	/// </summary>
	public static int lastSkillId = 0;

	private IConnection con;

	public PlayerProxy () : base (NAME)
	{
		con = ConnectionManager.getConnection (ConnectionManager.DEFAULT);
		MsgUtil.addEventListener ("50100002", onHeart);
		MsgUtil.addEventListener ("50100003", onRandomName);
		MsgUtil.addEventListener ("50400201", onAttack);
	}

	public void sendHeart ()
	{
		con.sendMsg<BaseCmd> (new BaseCmd (10100002));
	}

	public void getRandomName ()
	{
		con.sendMsg<BaseCmd> (new BaseCmd (10100003));
	}

	private void onHeart (object evt)
	{
		Proto50100002 msg = MsgUtil.unSerialize (((ByteCode)evt).getBody (), typeof (Proto50100002)) as Proto50100002;
		if (msg.server_tick > 0) {
			GlobalVar.server_tick = msg.server_tick;
			GlobalVar.cur_tick = (int)GlobalVar.server_tick;
		}
		if (PingTips.instance != null)
			PingTips.instance.onHert ();
	}

	private void onRandomName (object evt)
	{
		if (((ByteCode)evt).getErrorCode () != ErrorCode.SUCCESS)
			return;
		Proto50100003 msg = MsgUtil.unSerialize (((ByteCode)evt).getBody (), typeof (Proto50100003)) as Proto50100003;
		CreateRolePanel.getInstance ().SetRoleName (msg.name);
		SendNotification ("rGetPlayerRandomName", msg.name);
	}

	/// <summary>
	/// A refused attack frees the attack again and marks its skill.
	/// </summary>
	private void onAttack (object evt)
	{
		if (((ByteCode)evt).getErrorCode () == ErrorCode.SUCCESS)
			return;
		errorSkillId = lastSkillId;
		FightControl.can_send_attack = true;
	}
}
