using PureMVC.Patterns;
using Proto;
using AssemblyCSharp;

/// <summary>
/// Sends the daily and accrual recharge requests. The daily replies keep the rewards' states in
/// DayRechargeUtil and send "DRRGetReward"; the accrual reply gives the main screen's icon its
/// number ("updateRechargeState"). Recharging itself goes through the pay window, not here.
/// </summary>
public class DayRechargeProxy : Proxy
{
	public new const string NAME = "DayRechargeProxy";

	private IConnection con;

	public DayRechargeProxy () : base (NAME)
	{
		con = ConnectionManager.getConnection ("default");
		MsgUtil.addEventListener ("51406701", rGetRewardInfo);
		MsgUtil.addEventListener ("51406702", rGetReward);
		MsgUtil.addEventListener ("51406704", rAccrualRecharge);
	}

	public void sGetRewardInfo ()
	{
		con.sendMsg<BaseCmd> (new BaseCmd (11406701));
	}

	public void sGetReward (int index)
	{
		Proto11406702 req = new Proto11406702 ();
		req.index = index;
		con.sendMsg<Proto11406702> (req);
	}

	public void sAccrualRecharge ()
	{
		con.sendMsg<BaseCmd> (new BaseCmd (11406704));
	}

	void rGetRewardInfo (object bc)
	{
		if (((ByteCode)bc).getErrorCode () != 0) return;
		Proto51406701 data = MsgUtil.unSerialize (((ByteCode)bc).getBody (), typeof(Proto51406701)) as Proto51406701;
		DayRechargeUtil.GetInstance ().showIcon = data.show_icon != 0;
		DayRechargeUtil.GetInstance ().rewardStates = data.reward_states;
		AppFacade.getInstance ().SendNotification ("DRRGetReward");
	}

	void rGetReward (object bc)
	{
		if (((ByteCode)bc).getErrorCode () != 0) return;
		Proto51406702 data = MsgUtil.unSerialize (((ByteCode)bc).getBody (), typeof(Proto51406702)) as Proto51406702;
		DayRechargeUtil.GetInstance ().rewardStates = data.reward_states;
		AppFacade.getInstance ().SendNotification ("DRRGetReward");
	}

	void rAccrualRecharge (object bc)
	{
		if (((ByteCode)bc).getErrorCode () != 0) return;
		Proto51406704 data = MsgUtil.unSerialize (((ByteCode)bc).getBody (), typeof(Proto51406704)) as Proto51406704;
		AppFacade.getInstance ().SendNotification ("updateRechargeState", data.num);
	}
}
