using System.Collections.Generic;
using System.Reflection;
using AssemblyCSharp;
using Proto;
using PureMVC.Patterns;

/// <summary>
/// The hook (auto-play) settings kept by the server: sent when the hook panel closes, asked for
/// at the start and put back into HookUtil. The system settings (SettingData) are sent after each
/// change.
/// </summary>
public class SettingProxy : PureMVC.Patterns.Proxy
{
	public new const string NAME = "SettingProxy";

	IConnection con;

	public SettingProxy () : base (NAME)
	{
		con = ConnectionManager.getConnection ("default");
		MsgUtil.addEventListener ("51406405", rHookingInfo);
	}

	public void sHookingInfo ()
	{
		con.sendMsg<BaseCmd> (new BaseCmd (11406405));
	}

	/// <summary>Each of the settings under its own name.</summary>
	public void sEditSetting (object body)
	{
		Proto11406402 msg = new Proto11406402 ();
		foreach (FieldInfo f in typeof(Proto11406402).GetFields ())
			f.SetValue (msg, typeof(SettingVO).GetField (f.Name).GetValue (body));
		con.sendMsg<Proto11406402> (msg);
	}

	public void sEditHookingInfo ()
	{
		Proto11406406 msg = new Proto11406406 ();
		msg.lifeAndMagic = new List<int> (HookUtil.lifeAndMagic);
		msg.transferHp = new List<int> (HookUtil.transferHp);
		msg.autoUseScroll = new List<bool> (HookUtil.autoUseScroll);
		msg.autoUseDrug = HookUtil.autoUseDrug;
		msg.autoBuyDrug = HookUtil.autoBuyDrug;
		msg.autoRevive = HookUtil.autoRevive;
		msg.autoAvoidBoss = HookUtil.autoAvoidBoss;
		msg.autoPickUp = HookUtil.autoPickUp;
		con.sendMsg<Proto11406406> (msg);
	}

	/// <summary>The kept settings replace HookUtil's; a list the server leaves empty keeps its default.</summary>
	private void rHookingInfo (object bc)
	{
		if (((ByteCode)bc).getErrorCode () != ErrorCode.SUCCESS) return;
		Proto51406405 msg = MsgUtil.unSerialize (((ByteCode)bc).getBody (), typeof(Proto51406405)) as Proto51406405;
		if (msg.lifeAndMagic.Count == HookUtil.lifeAndMagic.Length)
			HookUtil.lifeAndMagic = msg.lifeAndMagic.ToArray ();
		if (msg.transferHp.Count == HookUtil.transferHp.Length)
			HookUtil.transferHp = msg.transferHp.ToArray ();
		if (msg.autoUseScroll.Count == HookUtil.autoUseScroll.Length)
			HookUtil.autoUseScroll = msg.autoUseScroll.ToArray ();
		HookUtil.autoUseDrug = msg.autoUseDrug;
		HookUtil.autoBuyDrug = msg.autoBuyDrug;
		HookUtil.autoRevive = msg.autoRevive;
		HookUtil.autoAvoidBoss = msg.autoAvoidBoss;
		HookUtil.autoPickUp = msg.autoPickUp;
	}
}
