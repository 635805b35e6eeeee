/*
 * Connects the artifact feature to the server connection named default. The s-methods turn
 * notification Hashtables into protocol requests and send them. The constructor registers the
 * response handlers, which drop any reply whose error code is not SUCCESS, unserialize the body
 * and forward its magic_info as a notification. The activation handler instead stores the received
 * id list in ArtifactUtil.activeIdList.
 */
using System.Collections;
using System.Collections.Generic;
using PureMVC.Patterns;
using Proto;
using AssemblyCSharp;

public class ArtifactProxy : Proxy
{
    public new static string NAME = "ArtifactProxy";

    private IConnection con;
    public ArtifactProxy() :
            base(NAME)
    {
       con = ConnectionManager.getConnection("default");

        MsgUtil.addEventListener("51401701", rArtifactInfo);
        MsgUtil.addEventListener("51401705", rUseArtifact);
        MsgUtil.addEventListener("51401706", rSetAutoUse);

        MsgUtil.addEventListener("81401511", aArtifactCanActivate);

    }
    //获得神器信息
    internal void sGetArtifactInfo()
    {
		BaseCmd bcmd = new BaseCmd (11401701);
        con.sendMsg<BaseCmd>(bcmd);
    }
    
    //使用神器碎片
    internal void sUseArtifactFragment(object body)
    {
        Hashtable data = body as Hashtable;
        Proto11401705 req = new Proto11401705();
        // The int casts need boxed int values under these keys, as ArtifactPropertyPanel.onAllUse
        // supplies; a missing key fails on the cast.
        req.magic_id = (int)data["artifactId"];
        req.pice = data["fragmentIdList"] as List<int>;
        req.use_all = (int)data["useAll"];
        con.sendMsg<Proto11401705>(req);
    }

    //设置是否自动合成碎片
    internal void sSetAutoUseFragment(object body)
    {
        Hashtable data = body as Hashtable;
        Proto11401706 req = new Proto11401706();
        // Reads the id and set keys sent by ArtifactPropertyPanel.select, where set is 1 or 0.
        req.magic_id = (int)data["id"];
        req.set = (int)data["set"];
        con.sendMsg<Proto11401706>(req);
    }

    void rArtifactInfo(object bc)
    {
		// A failed reply sends no notification, so listeners see nothing for it.
		if (((ByteCode)bc).getErrorCode() != ErrorCode.SUCCESS) return;
        Proto51401701 req = MsgUtil.unSerialize(((ByteCode)bc).getBody(), typeof(Proto51401701)) as Proto51401701;
        AppFacade.getInstance().SendNotification("rGetArtifactInfo", req.magic_info);
    }

    void rUseArtifact(object bc)
    {
		if (((ByteCode)bc).getErrorCode() != ErrorCode.SUCCESS) return;
        Proto51401705 req = MsgUtil.unSerialize(((ByteCode)bc).getBody(), typeof(Proto51401705)) as Proto51401705;
        AppFacade.getInstance().SendNotification("rUserArtifactFragment", req.magic_info);
    }

    void rSetAutoUse(object bc)
    {
		if (((ByteCode)bc).getErrorCode() != ErrorCode.SUCCESS) return;
        Proto51401706 req = MsgUtil.unSerialize(((ByteCode)bc).getBody(), typeof(Proto51401706)) as Proto51401706;
        AppFacade.getInstance().SendNotification("rSetAutoUseFragment", req.magic_info);
    }

    void aArtifactCanActivate(object bc)
    {
		if (((ByteCode)bc).getErrorCode() != ErrorCode.SUCCESS) return;
        Proto81401511 req = MsgUtil.unSerialize(((ByteCode)bc).getBody(), typeof(Proto81401511)) as Proto81401511;
        // Replaces the whole list rather than merging into it.
        ArtifactUtil.activeIdList = req.magic_id;
    }



}
