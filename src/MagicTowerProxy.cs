/*
 * Proxy behind the tower commands. Window info and team checks are answered from MagicInfoControl
 * and sent on as notifications. sSavePeople sends a Proto10400937 with the given mover_id over the
 * connection fetched at construction.
 */
using UnityEngine;
using PureMVC.Patterns;
using AssemblyCSharp;

public class MagicTowerProxy : Proxy
{
    IConnection con;
    public static new string NAME = "MagicTowerProxy";

    public MagicTowerProxy()
        : base(NAME)
    {
        con = ConnectionManager.getConnection();
    }

    public void sGetWindowInfo(int select)
    {
        TowerVO vo = MagicInfoControl.Instance.GetInfo(select);
        AppFacade.getInstance().SendNotification("rGetWindowInfo", vo);
    }

    public void sGetFubenTeam()
    {
        if (MagicInfoControl.Instance.FubenTeam())
        {
            // The fuBenTeam menu opens only when FubenTeam's level check passes.
            AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("fuBenTeam", 0, ModuleParam.ACTION_AUTO, null));   
        }
    }

    public void sSavePeople(long id)
    {
        Proto.Proto10400937 proto = new Proto.Proto10400937();
        proto.mover_id = id;
        con.sendMsg<Proto.Proto10400937>(proto);
    }
}
