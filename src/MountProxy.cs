/*
 * Handles the client side of the mount protocol over the "default" connection as a PureMVC proxy.
 * The public and internal s-methods build a request and send it. The constructor registers
 * r-handlers with MsgUtil by response code. Each handler unpacks the reply and forwards it as a
 * facade notification, so mediators never touch the connection. Most request codes 114004xx are
 * answered on the matching 514004xx code, for example 11400401 by 51400401.
 */
using AssemblyCSharp;
using Proto;


public class MountProxy : PureMVC.Patterns.Proxy {

    /// <summary>
    /// Registration key handed to the PureMVC base constructor, under which the facade stores this
    /// proxy.
    /// </summary>
    public static string NAME = "MountProxy";

    private IConnection con;

    public MountProxy()
        : base(NAME) {
            // Looked up once here and reused by every send method, so all mount requests share
            // this one connection.
            con = ConnectionManager.getConnection("default");
            // Listeners are keyed by the response code as a string, and each binds a handler on
            // this instance.
            MsgUtil.addEventListener("51400401",new MsgUtil.funcDelegate(this.rMountInfo));
            MsgUtil.addEventListener("51400402", new MsgUtil.funcDelegate(this.rMountEvolution));
            MsgUtil.addEventListener("51400403", new MsgUtil.funcDelegate(this.rSitonMount));
            MsgUtil.addEventListener("51400404", new MsgUtil.funcDelegate(this.rGetoffMount));
            MsgUtil.addEventListener("51400405", new MsgUtil.funcDelegate(this.rChooseMount));
            MsgUtil.addEventListener("51400152", new MsgUtil.funcDelegate(this.panelMoney));//暂时使用宠物的协议
            MsgUtil.addEventListener("51400406", new MsgUtil.funcDelegate(this.rMountIllusionInfo));
            MsgUtil.addEventListener("51400409", new MsgUtil.funcDelegate(this.rSelectMountIllusion));

            // The 804006xx codes have no sending method in this class; these handlers only react
            // to replies that arrive on them.
            MsgUtil.addEventListener("80400604",new MsgUtil.funcDelegate(this.rRefreshMountIllusionData));
            MsgUtil.addEventListener("80400605",new MsgUtil.funcDelegate(this.rOpenMountIllusionWindow));

	}
	
	private void rRefreshMountIllusionData(object bc){
		// A failed reply is dropped without any notification, so the UI keeps its old illusion
		// data.
		if(((ByteCode)bc).getErrorCode()!=ErrorCode.SUCCESS)
			return;
		
		Proto80400604 info=MsgUtil.unSerialize(((ByteCode)bc).getBody(),typeof(Proto80400604))as Proto80400604; 
		AppFacade.getInstance().SendNotification("refreshMountIllusiondata",info);
	}
	
	private void rOpenMountIllusionWindow(object bc){
		if(((ByteCode)bc).getErrorCode()!=ErrorCode.SUCCESS)
			return;
		
		// Nothing is read from the body; a success only asks the menu to open the MountIllusion
		// module with ACTION_AUTO.
		AppFacade.getInstance ().SendNotification ("menuOpen", new ModuleParam ("MountIllusion", 0, ModuleParam.ACTION_AUTO, null));
	}
	
	private void rSelectMountIllusion(object bc){
		if(((ByteCode)bc).getErrorCode()!=ErrorCode.SUCCESS)
			return;

		Proto51400409 info=MsgUtil.unSerialize(((ByteCode)bc).getBody(),typeof(Proto51400409))as Proto51400409; 
		// Only the selected id is forwarded, not the whole message.
		AppFacade.getInstance().SendNotification("rSelectMountIllusion",info.id);
	}

	private void rMountIllusionInfo(object bc){
		if(((ByteCode)bc).getErrorCode()!=ErrorCode.SUCCESS)
			return;

		Proto51400406 info=MsgUtil.unSerialize(((ByteCode)bc).getBody(),typeof(Proto51400406))as Proto51400406; 
		// The notification name is "rGetMounIllusion" as written, and observers must use this
		// exact spelling.
		AppFacade.getInstance().SendNotification("rGetMounIllusion",info);
	}

	public void sMountInfo() {
        BaseCmd bc = new BaseCmd(11400401);
        this.con.sendMsg(bc);
	}

	private void rMountInfo(object bc) {
		// Copies four fields into a MountInfoVO, so listeners of rGetMountInfo get the view
		// object, not the protocol message.
		if(((ByteCode)bc).getErrorCode() == ErrorCode.SUCCESS) {
			Proto51400401 data = MsgUtil.unSerialize(((ByteCode)bc).getBody(), typeof(Proto51400401)) as Proto51400401;
			MountInfoVO result = new MountInfoVO();
			result.item_money = data.item_money;
			result.mount_grade = data.mount_grade;
			result.mount_prop = data.mount_prop;
			result.mount_shape = data.mount_shape;
			AppFacade.getInstance().SendNotification("rGetMountInfo", result);

			// MountEquip opens only when grade is at least 19 and the global flag is set; grade 18
			// gives false even with the flag on. MountEquipUtil.mountLvl is set after the
			// synchronous PureMVC notification, so rGetMountInfo observers still read the old
			// level there.
			MainWinUtil.OpenFunction("MountEquip",data.mount_grade >= 19 && MainWinUtil.isOpenMountEquip);
			MountEquipUtil.mountLvl = data.mount_grade;
		}
	}

	/** 进化 */
	public void sMountEvolution(int tAutoBuy) {
		Proto11400402 cmd = new Proto11400402 ();
		// The auto-buy flag is passed through unchanged as an int.
		cmd.auto_buy = tAutoBuy;
		con.sendMsg (cmd);
	}
	
	public void sPanelMoney(Proto11400152 data) {
		// The caller builds the whole money request; its reply is read by panelMoney on 51400152.
		con.sendMsg(data);
	}

	private void rMountEvolution(object bc) {
		if(((ByteCode)bc).getErrorCode() == ErrorCode.SUCCESS) {
			Proto51400402 data = MsgUtil.unSerialize(((ByteCode)bc).getBody(), typeof(Proto51400402)) as Proto51400402;
			AppFacade.getInstance ().SendNotification ("rMountEvolution", data);
		}
	}
	
	public void sSitonMount()
    {
        BaseCmd data = new BaseCmd(11400403);
        con.sendMsg(data);
    }

    private void rSitonMount(object bc)
    {
        if (((ByteCode)bc).getErrorCode() == ErrorCode.SUCCESS)
        {
            // This notification carries no body, and a failure sends nothing at all.
            AppFacade.getInstance().SendNotification("rSitonMount");
        }
        else
        {
            //IF THERE IS ERROR,DO NOT NEED TO DO STHG


        }
    }

    public void sGetoffMount()
     {
        BaseCmd data = new BaseCmd(11400404);
        con.sendMsg(data);
    }

    private void rGetoffMount(object bc)
    {
        if (((ByteCode)bc).getErrorCode() == ErrorCode.SUCCESS)
        {
            AppFacade.getInstance().SendNotification("rGetOffMount");
        }
        else
        {
            //IF THERE IS ERROR,DO NOT NEED TO DO STHG


        }
    }

    /**
     * 开启坐骑
     * */
	public void sChooseMount(int mountID)
    {
        Proto11400405 msg = new Proto11400405();
		// The given id is sent as mount_type.
		msg.mount_type = mountID;
        con.sendMsg(msg);
    }

    private void rChooseMount(object bc)
    {
        if (((ByteCode)bc).getErrorCode() == ErrorCode.SUCCESS)
        {

            AppFacade.getInstance().SendNotification("rChooseMount");
        }
    }


    /// <summary>
    /// 设置金钱数值
    /// </summary>
    public void panelMoney(object bc)
    {
        // Unpacks the body and broadcasts it as R_PANEL_MONEY, which MountWindow.setPanelMoney can
        // pass on to the panel.
        Proto51400152 data = MsgUtil.unSerialize(((ByteCode)bc).getBody(), typeof(Proto51400152)) as Proto51400152;
        AppFacade.getInstance().SendNotification("R_PANEL_MONEY", data);
    }

    /// <summary>
    /// 获取坐骑形象信息
    /// </summary>
    internal void sGetMountIllusionInfo()
    {
		// The command carries only its number and no body; the reply arrives on 51400406 through
		// rMountIllusionInfo.
		BaseCmd cmd = new BaseCmd(11400406);
		con.sendMsg(cmd);
	}

    /// <summary>
    /// 选择坐骑形象
    /// </summary>
    internal void sSelectMountIllusion(int p)
    {
		Proto11400409 cmd=new Proto11400409 ();
		cmd.id=p;
		con.sendMsg (cmd);
	}

    /// <summary>
    /// 解除形象
    /// </summary>
    internal void sRelieveMountIllusion()
    {
		// No listener for a reply to 11400410 is registered in this class.
		BaseCmd cmd = new BaseCmd(11400410);
		con.sendMsg(cmd);
	}
}
