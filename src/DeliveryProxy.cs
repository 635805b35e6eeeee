/*
 * Sends delivery requests on the default connection and handles the replies and pushes registered
 * in the constructor. Starting stores the new car id in DeliveryData.myCar and triggers
 * HookControl; completion and failure pushes stop HookControl and reset myCar to 0. Progress
 * pushes update FactionExpressTipPanel, and a remaining-count push offers a dialog whose confirm
 * sends a request built from the player's scene and a fixed thing's position.
 */
using AssemblyCSharp;
using PureMVC.Patterns;
using Proto;

public class DeliveryProxy : Proxy
{
    public static new string NAME = "DeliveryProxy";

    private IConnection con;

    public DeliveryProxy()
        : base(NAME)
    {
        con = ConnectionManager.getConnection("default");
        MsgUtil.addEventListener("50401521", rEnterSelfDelivery);
        MsgUtil.addEventListener("50401523", rOpenCarChoose);
        MsgUtil.addEventListener("50401522", rStartDelivery);
        
        MsgUtil.addEventListener("80400373", UpdateInfo);
        MsgUtil.addEventListener("80400374", PlayCompleteEffect);
        MsgUtil.addEventListener("80400377", deliveryFail);
        MsgUtil.addEventListener("80400378", deliveryCount);
    }

    #region 地图点击NPC
    public void sEnterSelfDelivery()
    {
        BaseCmd cmd = new BaseCmd(10401521);
        con.sendMsg(cmd);
    }
    void rEnterSelfDelivery(object bc)
    {
        ByteCode bcc = bc as ByteCode;
        // On success, closes the activity module through menuOpen with ACTION_CLOSE; error codes
        // are ignored.
        if (bcc.getErrorCode() == ErrorCode.SUCCESS)
        {             
            AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("activity", -1, ModuleParam.ACTION_CLOSE));
        }
    }
    #endregion

    #region 开始护送
    /// <summary>
    /// type is the car index taken from DeliveryData.selectType.
    /// </summary>
    public void sStartDelivery(int type)
    {
        Proto10401522 pb = new Proto10401522();
        pb.type = type;
        con.sendMsg(pb);

    }

    void rStartDelivery(object bc)
    {
        ByteCode bcc = bc as ByteCode;
        if (bcc.getErrorCode() == ErrorCode.SUCCESS)
        {
            // ai_id identifies the new car; the completion and failure handlers set it back to 0.
            Proto50401522 pb = MsgUtil.unSerialize(bcc.getBody(), typeof(Proto50401522)) as Proto50401522;
            HookControl.Instance.HookChange();
            DeliveryData.myCar = pb.ai_id;
        }
    }
    #endregion
    #region 开启car选择面板
    public void sOpenCarChoose()
    {
        BaseCmd cmd = new BaseCmd(10401523);
        con.sendMsg(cmd);
    }

    void rOpenCarChoose(object evt)
    {
        ByteCode bcc = evt as ByteCode;
        if (bcc.getErrorCode() == ErrorCode.SUCCESS)
        {
            Proto50401523 pb = MsgUtil.unSerialize(bcc.getBody(), typeof(Proto50401523)) as Proto50401523;
            // left_times reaches DeliveryCarWindow.SetLeftTimes through DeliveryMediator.
            AppFacade.getInstance().SendNotification("r_OpenCarChooseWin", pb.left_times);
        }
    }
    #endregion

    #region 护送结束完成

    void UpdateInfo(object bc)
    {
        ByteCode bcc = bc as ByteCode;
        if (bcc.getErrorCode() == ErrorCode.SUCCESS)
        {
            Proto80400373 pb = MsgUtil.unSerialize(bcc.getBody(), typeof(Proto80400373)) as Proto80400373;
            FactionExpressTipPanel.GetInstance().SetData(pb.left_time,pb.cur_progress);
        }
    }

    void PlayCompleteEffect(object bc)
    {
        ByteCode bcc = bc as ByteCode;
        if (bcc.getErrorCode() == ErrorCode.SUCCESS)
        {
            // Success broadcasts EndingDelivery, stops HookControl and clears myCar, so later code
            // sees no active car.
            AppFacade.getInstance().SendNotification("EndingDelivery");
            HookControl.Instance.Stop();
            DeliveryData.myCar = 0;
        }
    }

    /// <summary>
    /// Unlike the other handlers, this one checks no error code; any push of this kind resets the
    /// car and shows a message.
    /// </summary>
    void deliveryFail(object bc)
    {
        DeliveryData.myCar = 0;
        HookControl.Instance.Stop();
        OperateAlert.getInstance().show(LanUtil.getValue("107312"));
    }

    void deliveryCount(object bc)
    {
        Proto80400378 pb = MsgUtil.unSerialize((bc as ByteCode).getBody(), typeof(Proto80400378)) as Proto80400378 ;
        int count = pb.left_times;
        // The prompt appears only while runs remain; at zero nothing happens, and onCancel does
        // nothing.
        if (count > 0)
        {
            TipDialog.Show(LanUtil.getValue("107313"), onConfirm, onCancel, LanUtil.getValue("107314"), LanUtil.getValue("107315"));
        }
    }

    void onConfirm()
    {
        // If no thing with that id is found, nothing is sent; otherwise its pixel position and the
        // player's current scene make up the request.
        ThingPlayer tp = ThingUtil.getThingById(803040101);
        if(tp != null)
        {
            Proto10400118 pb = new Proto10400118();
            pb.scene_id = GlobalVar.player.data.scene_id;
            pb.pixel_x = tp.data.px;
            pb.pixel_y = tp.data.py;
            con.sendMsg(pb);
        }
    }

    void onCancel()
    { }
    #endregion
}
