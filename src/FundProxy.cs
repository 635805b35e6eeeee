using PureMVC.Patterns;
using Proto;
using AssemblyCSharp;

/// <summary>
/// Fund requests: buy a fund card, take one of its awards, ask for its state. Each reply gives the
/// number of active awards (FundUtil.ActiveAwardNum) and lights the main screen's fund icon while
/// one is active. The server answers the buy; nothing here pays.
/// </summary>
public class FundProxy : Proxy
{
	public new const string NAME = "FundProxy";

	private IConnection con;

	public FundProxy () : base (NAME)
	{
		con = ConnectionManager.getConnection ("default");
		MsgUtil.addEventListener ("51407001", rBuyFund);
		MsgUtil.addEventListener ("51407002", rGetFundAward);
		MsgUtil.addEventListener ("51407003", rGetFundInfo);
	}

	public void SBuyFund (int type)
	{
		Proto11407001 req = new Proto11407001 ();
		req.type = type;
		con.sendMsg<Proto11407001> (req);
	}

	public void SGetFundAward (int index)
	{
		Proto11407002 req = new Proto11407002 ();
		req.index = index;
		con.sendMsg<Proto11407002> (req);
	}

	public void SGetFundInfo ()
	{
		con.sendMsg<BaseCmd> (new BaseCmd (11407003));
	}

	void rBuyFund (object bc)
	{
		if (((ByteCode)bc).getErrorCode () != 0) return;
		Proto51407001 data = MsgUtil.unSerialize (((ByteCode)bc).getBody (), typeof(Proto51407001)) as Proto51407001;
		setActiveAwardNum (data.active_award_num);
	}

	void rGetFundAward (object bc)
	{
		if (((ByteCode)bc).getErrorCode () != 0) return;
		Proto51407002 data = MsgUtil.unSerialize (((ByteCode)bc).getBody (), typeof(Proto51407002)) as Proto51407002;
		setActiveAwardNum (data.active_award_num);
	}

	void rGetFundInfo (object bc)
	{
		if (((ByteCode)bc).getErrorCode () != 0) return;
		Proto51407003 data = MsgUtil.unSerialize (((ByteCode)bc).getBody (), typeof(Proto51407003)) as Proto51407003;
		setActiveAwardNum (data.active_award_num);
	}

	private void setActiveAwardNum (int num)
	{
		FundUtil.ActiveAwardNum = num;
		AppFacade.getInstance ().SendNotification ("R_FundInformation", num);
		AppFacade.getInstance ().SendNotification ("L_FundShowIconEffect", num > 0);
	}
}
