/*
 * Exchanges VIP data with the server over the "default" connection. The s-methods send requests,
 * and the constructor registers one r-handler per message code. Each handler acts only when the
 * reply's error code is 0 and ignores failures. Successful replies update VipDataCenter or
 * PlayerData and raise notifications such as "rVipInfo" and "updateVipType", which VipMediator
 * passes on to the window. Several handlers trigger a refresh through sVipInfo or through an
 * "sVipInfo" notification.
 */
using System.Collections.Generic;
using UnityEngine;
using AssemblyCSharp;
using ProtoBuf;
using PureMVC.Patterns;

public class VipProxy : PureMVC.Patterns.Proxy
{
    private IConnection con;
    public static string NAME = "VipProxy";
	
    int tempVip = 0;
	
    public VipProxy()
        : base(NAME)
    {
        this.con = ConnectionManager.getConnection("default");
        MsgUtil.addEventListener("51400801", rUseVipCard);
		MsgUtil.addEventListener("51400804", rVipInfo);
        MsgUtil.addEventListener("51400805", rGetFashion);
        MsgUtil.addEventListener("51400806", rUseFashion);
		MsgUtil.addEventListener("51400803", rGetlift);
		MsgUtil.addEventListener("80400801", rLeftTime);
		MsgUtil.addEventListener("51400802", rGetVipPrice);
		MsgUtil.addEventListener("80400802", ChangeVipFashion);
		MsgUtil.addEventListener("80400803", rVipUpgrade);
    }

	private void ChangeVipFashion(object bc)
	{
		if (((ByteCode)bc).getErrorCode() == 0)
		{
			Proto.Proto80400802 getData = MsgUtil.unSerialize(((ByteCode)bc).getBody(), typeof(Proto.Proto80400802)) as Proto.Proto80400802;
			// Types 100 and 101 share one text. Any other type leaves the string empty, so the
			// alert shows only its fixed prefix.
			string vipType = "";
			switch (getData.vip_type)
			{
				case 100:
				case 101:
					vipType = LanUtil.getValue(107599);
					break;
				case 102:
					vipType = LanUtil.getValue(107600);
					break;
				case 103:
					vipType = LanUtil.getValue(107601);
					break;
			}

			OperateAlert.getInstance().show(LanUtil.getValue(107602) + vipType);
		}
	}
    public void sUseFashion(int useType)
    {
        Proto.Proto11400806 obj = new Proto.Proto11400806();
        // The request carries exactly one fashion id, the type passed in.
        obj.fashion_item_id.Add(useType);    
        con.sendMsg<Proto.Proto11400806>(obj);  
    }
 
    private void rUseFashion(object bc)
    {
        ByteCode byteCode = (ByteCode)bc;
        if (byteCode.getErrorCode() == 0)
        {     
            AppFacade.getInstance().SendNotification("rUseFashion");
        }
    }
    public void sGetFashion()
	{
		BaseCmd cmd = new BaseCmd(11400805);
		con.sendMsg<BaseCmd>(cmd);
	}
    private void rGetFashion(object bc)
	{
		ByteCode byteCode = (ByteCode) bc;
		if(byteCode.getErrorCode() == 0)
		{
            Proto.Proto51400805 getData = MsgUtil.unSerialize(byteCode.getBody(), typeof(Proto.Proto51400805)) as Proto.Proto51400805;
            List<Proto.ProtoPairObj> fashionList = new List<Proto.ProtoPairObj>();            
            // The reply's vip_fashion_set list becomes the notification body.
            fashionList = getData.vip_fashion_set;
            AppFacade.getInstance().SendNotification("rGetFashion",fashionList);
		}
	}
	public void sGetlift(int viptype){
		Proto.Proto11400803 obj = new Proto.Proto11400803();
		obj.vip_type = viptype;
		con.sendMsg<Proto.Proto11400803>(obj); 
	}
	private void rGetlift(object bc){
		ByteCode byteCode = (ByteCode)bc;
		// A successful claim asks for a refresh through the "sVipInfo" notification instead of
		// calling sVipInfo directly.
		if(byteCode.getErrorCode() == 0){
			AppFacade.getInstance().SendNotification("sVipInfo");
		}
	}
	public void sVipInfo()
	{
		BaseCmd cmd = new BaseCmd(11400804);
		// Each refresh sends two requests, the fashion request first and then the VIP info
		// request.
		sGetFashion();
		con.sendMsg<BaseCmd>(cmd);
	}
	
	private void rVipInfo(object bc)
	{
		ByteCode byteCode = (ByteCode) bc;
		if(byteCode.getErrorCode() == 0)
		{
            Proto.Proto51400804 getData = MsgUtil.unSerialize(byteCode.getBody(), typeof(Proto.Proto51400804)) as Proto.Proto51400804;
			// A new VipInfoVO replaces the old one, so any field this reply doesn't set, such as
			// leftTimes, goes back to 0.
			VipDataCenter.vipInfo = new VipInfoVO();
            VipDataCenter.vipInfo.vipType = getData.vip_type;
			
			
            VipDataCenter.vipInfo.isHaveGift = getData.isHaveGift;
            VipDataCenter.vipInfo.freePracticeCounts = getData.free_dg_pro_cool;
            VipDataCenter.vipInfo.free_divine_get = getData.free_divine_get;
            VipDataCenter.vipInfo.free_divine_reset = getData.free_divine_reset;
            VipDataCenter.vipInfo.freeTransferCounts = getData.free_transfer;
            VipDataCenter.vipInfo.need_gold = getData.need_gold;
            VipDataCenter.vipInfo.gold = getData.gold;
            VipDataCenter.vipInfo.vip_gift = getData.vip_gift;
			VipDataCenter.vipInfo.freeReliveTimes = getData.free_relive_times;					
			VipDataCenter.vipInfo.freePracticeCounts = getData.free_dg_pro_cool;
            // isBuyVip is false only for type 0.
            if (VipDataCenter.vipInfo.vipType == 0)
            {
				VipDataCenter.isBuyVip = false;
			}
			else{
				VipDataCenter.isBuyVip = true;
			}

            // VipMediator turns "rVipInfo" into VipWindow.setVipInfo.
            SendNotification("rVipInfo");
            SendNotification("updateVipType", getData.vip_type);
		}
	}

	/// <summary>
	/// VIP升级
	/// </summary>
	/// <param name="obj"></param>
	private void rVipUpgrade(object obj)
	{
		ByteCode byteCode = (ByteCode) obj;
        if (byteCode.getErrorCode() == 0)
        {
			Proto.Proto80400803 data = MsgUtil.unSerialize(byteCode.getBody(), typeof(Proto.Proto80400803)) as Proto.Proto80400803;
			// Shows the level as vip_type % 100 + 1, so type 102 is shown as 3.
			OperateAlert.getInstance().show(string.Format(LanUtil.getValue(110429), (data.vip_type % 100 + 1).ToString()));
			PlayerData.getInstance().data.vipType = data.vip_type;
			SendNotification("rVipUpgrade");
			SendNotification("updateVipType", data.vip_type);
			// Also raised through the facade, so VipMediator calls VipWindow.changeInfo with the
			// new type.
			AppFacade.getInstance().SendNotification("changeVipType", data.vip_type);
			// A login gift check is requested only when LoginGiftDataCenter.showIcon is set.
			if (LoginGiftDataCenter.showIcon) SendNotification("sIsHaveLoginGift");
		}
    }
		
    public void sUseVipCard(int vipID)
	{ 
		tempVip = vipID;
	}
	
	private void rUseVipCard(object bc){
        if (((ByteCode)bc).getErrorCode() == 0)
        {
            // A successful card use marks VIP as bought before the refreshed info arrives.
            VipDataCenter.isBuyVip = true;

            sVipInfo();
        }
    }

	/// <summary>
    /// VIP剩余时间监听
    /// </summary>
    /// <param name="bc"></param>
    private void rLeftTime(object bc)
    {
        ByteCode byteCode = (ByteCode)bc;
        if (byteCode.getErrorCode() == 0)
        {
            Proto.Proto80400801 obj = MsgUtil.unSerialize(byteCode.getBody(), typeof(Proto.Proto80400801)) as Proto.Proto80400801;

            // Only expiry, meaning a left_time of zero or below, has an effect: it refreshes,
            // broadcasts type 0 and shows an alert. Positive times are ignored.
            if (obj.left_time <= 0)
            {
				sVipInfo();
				SendNotification("updateVipType", 0);
				OperateAlert.getInstance().show(LanUtil.getValue(107603));
            }
        }
    }

    private void yesHander()
    {
        this.SendNotification("menuOpen", new ModuleParam("vip", 0, 1, null));
    }

	internal void sGetVipPrice(int p)
	{
	}
	
	private void rGetVipPrice(object bc)
	{
		ByteCode byteCode = (ByteCode) bc;
		if(byteCode.getErrorCode() == 0)
		{
            
		}
	}
}
