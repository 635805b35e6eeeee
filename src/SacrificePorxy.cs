/*
 * Requests sacrifice ball info and sacrifices over the "default" connection and publishes the
 * results. A successful info reply is copied into the static fields of SacrificeUtil, which act as
 * state shared with the UI, and then rSacrificeBallInfo is broadcast. A successful sacrifice reply
 * broadcasts effect keys, resets SacrificeUtil.sacrificeType and broadcasts rSacrificeResultInfo.
 * SacrificeMediator turns rSacrificeResultInfo into a fresh ball info request for the current ball
 * index. SacrificeUtil also maps ball types and strings to indexes, sprite names, localized names
 * and effect keys.
 */
using PureMVC.Patterns;
using AssemblyCSharp;
using Proto;
using UnityEngine;

//祭祀的代理
public class SacrificePorxy : Proxy
{
    public static new string NAME = "SacrificeProxy";
    private IConnection connection;
    public SacrificePorxy()
        : base(NAME)
    {
        connection = ConnectionManager.getConnection("default");
        MsgUtil.addEventListener("51400357", new MsgUtil.funcDelegate(rBallInfo));
        MsgUtil.addEventListener("51400358", new MsgUtil.funcDelegate(rBallSacrifice));
    }

    //请求祭祀信息
    public void sBallInfo(int index)
    {
        Proto11400357 protodata = new Proto11400357();
        protodata.index = index;
        connection.sendMsg(protodata);
    }
    //收到祭祀信息之处理
    private void rBallInfo(object obj)
    {
        // Error code 0 means success; any other code is only logged.
        int errorcode = ((ByteCode)obj).getErrorCode();
        if (errorcode == 0)
        {
            Proto51400357 protodata = MsgUtil.unSerialize(((ByteCode)obj).getBody(), typeof(Proto51400357)) as Proto51400357;
            SacrificeUtil.normal_consume = protodata.n_consume;
            SacrificeUtil.senior_consume = protodata.s_consume;
            
            SacrificeUtil.normal_left_times = protodata.n_left_times;
            SacrificeUtil.senior_left_times = protodata.s_left_times;
            
            SacrificeUtil.money_amount = protodata.money_amount;
            ToolVO toolVO;
            // A zero money_amount means the reward is an item, whose ToolVO comes from
            // MoreUtil.PackVo with the reply's bind and amount. Otherwise a bare ToolVO is built,
            // with its icon taken from the toolIcon atlas and money_amount as its count.
            if (protodata.money_amount == 0)
            {
				toolVO = MoreUtil.PackVo(protodata.item.id.ToString());
				toolVO.bind = protodata.item.bind;
				toolVO.counts = protodata.item.amount;
            }
            else
            {
                toolVO = new ToolVO();
                toolVO.url = UrlManager.ModuleAtlasPath("toolIcon", protodata.item.id.ToString(), "uiatlas");
                toolVO.color = 4;
				toolVO.counts = SacrificeUtil.money_amount;
            }
            // The reward is stored before the notification is sent, so listeners that read
            // SacrificeUtil see the new reward.
            SacrificeUtil.toolVO = toolVO;
            AppFacade.getInstance().SendNotification("rSacrificeBallInfo");
        }
        else
        {
            int errCode = ((ByteCode)obj).getErrorCode();
            Debug.Log(errCode);
        }
    }

    //请求祭祀
    public void sBallSacrifice(SacrificeSendVO vo)
    {
        Proto11400358 protodata = new Proto11400358();
        protodata.index = vo.index;
        protodata.type = vo.type;
        connection.sendMsg(protodata);
    }
    //收到祭祀返回信息后，神灵给奖励

    private void rBallSacrifice(object obj)
    {
        int errorcode = ((ByteCode)obj).getErrorCode();
        if (errorcode == 0)
        {
            Proto51400358 protodata = MsgUtil.unSerialize(((ByteCode)obj).getBody(), typeof(Proto51400358)) as Proto51400358;
			// Any crit_times other than 1 also plays the "baoji" effect. For example, crit_times 3
			// with sacrificeType 1 sends "baoji" and then "advance".
			if (protodata.crit_times != 1) 
			{
				AppFacade.getInstance().SendNotification("lSacrificeShowUIEffect", "baoji");
			}
			// sacrificeType must be set to 0 or 1 before the reply arrives; with -1 or any other
			// value, no type effect plays.
			if (SacrificeUtil.sacrificeType == 0)
			{
				// normal
				AppFacade.getInstance().SendNotification("lSacrificeShowUIEffect", "normal");
			}
			else if (SacrificeUtil.sacrificeType == 1)
			{
				AppFacade.getInstance().SendNotification("lSacrificeShowUIEffect", "advance");
			}
			//使用完之后分类型重置
			SacrificeUtil.sacrificeType = -1;
			// This is sent last, after the effect notifications, so the follow-up ball info
			// request comes after the effects have been started.
			AppFacade.getInstance().SendNotification("rSacrificeResultInfo");
        }
    }
}


/// <summary>
/// Holds the parameters for one sacrifice request: the ball index and the sacrifice type, both
/// copied into the outgoing message.
/// </summary>
public class SacrificeSendVO
{
    public int index;
    public int type;
}

/// <summary>
/// Static state shared between the proxy and the sacrifice UI, plus lookups keyed by ball type.
/// </summary>
public class SacrificeUtil
{
    public static int normal_consume;
    public static int senior_consume;
    
    public static int normal_left_times;
    public static int senior_left_times;

	public static int sacrificeType = -1;
    public static int money_amount;
    public static ToolVO toolVO;
    
	public static string GetSpriteNameWithType(SacrificeBallType type)
	{
		// Unknown types fall back to the gold sprite.
		string spriteName = "sacrifice_ball_gold";

		switch(type)
		{
		case SacrificeBallType.GOLD:
			spriteName = "sacrifice_ball_gold";
			break;
		case  SacrificeBallType.WOOD:
			spriteName = "sacrifice_ball_wood";
			break;
		case SacrificeBallType.WATER:
			spriteName = "sacrifice_ball_water";
			break;
		case SacrificeBallType.FIRE:
			spriteName = "sacrifice_ball_fire";
			break;
		case SacrificeBallType.SOIL:
			spriteName = "sacrifice_ball_soil";
			break;
		default:
			break;
		}

		return spriteName;
	}

	public static string GetUnderSpriteNameWithType(SacrificeBallType type)
	{
		string spriteName = "sacrifice_under_gold";

		switch(type)
		{
		case SacrificeBallType.GOLD:
			spriteName = "sacrifice_under_gold";
			break;
		case  SacrificeBallType.WOOD:
			spriteName = "sacrifice_under_wood";
			break;
		case SacrificeBallType.WATER:
			spriteName = "sacrifice_under_water";
			break;
		case SacrificeBallType.FIRE:
			spriteName = "sacrifice_under_fire";
			break;
		case SacrificeBallType.SOIL:
			spriteName = "sacrifice_under_soil";
			break;
		default:
			break;
		}
		
		return spriteName;
	}

	//根据球的名字得到Index

	public static int GetIndexWithSpriteName(string spriteName)
	{
		// Maps the five ball sprite names to 0 through 4 in the order gold, wood, water, fire,
		// soil; any other name gives 0.
		int index = 0;
		switch(spriteName)
		{
		case "sacrifice_ball_gold":
			index = 0;
			break;
		case "sacrifice_ball_wood":
			index = 1;
			break;
		case "sacrifice_ball_water":
			index = 2;
			break;
		case "sacrifice_ball_fire":
			index = 3;
			break;
		case "sacrifice_ball_soil":
			index = 4;
			break;
		default:
			break;
		}
		return index;
	}

	//得到打开UI时候的球序号
	public static string ballTypeWhenOpen = "Gold";
	/// <summary>
	/// Maps ballTypeWhenOpen, "Gold" through "Soil", to the same 0 to 4 order. The match is
	/// case-sensitive, and any other string gives 0. SacrificeWindow uses this index for its first
	/// info request and resets the string to "Gold" on destroy.
	/// </summary>
	public static int GetIndexWithOpenType()
	{
		int index = 0;
		switch(ballTypeWhenOpen)
		{
		case "Gold":
			index = 0;
			break;
		case "Wood":
			index = 1;
			break;
		case "Water":
			index = 2;
			break;
		case "Fire":
			index = 3;
			break;
		case "Soil":
			index = 4;
			break;
		default:
			break;
		}
		return index;
	}

	public static string GetColorBallNameWithType(SacrificeBallType type)
	{
		//金木水火土
		string colorBallName = LanUtil.getValue(102205);
		switch(type)
		{
		case SacrificeBallType.GOLD:
			colorBallName = LanUtil.getValue(102205);
			break;
		case  SacrificeBallType.WOOD:
			colorBallName = LanUtil.getValue(102206);
			break;
		case SacrificeBallType.WATER:
			colorBallName = LanUtil.getValue(102207);
			break;
		case SacrificeBallType.FIRE:
			colorBallName = LanUtil.getValue(102208);
			break;
		case SacrificeBallType.SOIL:
			colorBallName = LanUtil.getValue(102209);
			break;
		default:
			break;
		}
		return colorBallName;
	}

	public static string GetEffectKeyStringWithType(SacrificeBallType type)
	{
		// The returned keys match the element keys of SacrificeWindow's effect dictionary; unknown
		// types give "gold".
		string effectKStr = "gold";
		switch(type)
		{
		case SacrificeBallType.GOLD:
			effectKStr = "gold";
			break;
		case SacrificeBallType.WOOD:
			effectKStr = "wood";
			break;
		case SacrificeBallType.WATER:
			effectKStr = "water";
			break;
		case SacrificeBallType.FIRE:
			effectKStr = "fire";
			break;
		case SacrificeBallType.SOIL:
			effectKStr = "soil";
			break;
		default:
			break;
		}

		return effectKStr;
	}
}
