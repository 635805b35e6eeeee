/*
 * Proxy that listens for server message 80400365 and copies its rank_set entries into FubenRankVo
 * objects in the static FactionExpressUtil.lastRankList. It then sends "menuOpen" for
 * "factionExpressRankWindow", whose view reads that list when it builds.
 */
using PureMVC.Patterns;
using AssemblyCSharp;
using Proto;
public class FERankProxy:Proxy
{
	private IConnection connection;
	public static string NAME="FERankProxy";
	public FERankProxy():base(NAME)
	{
		this.connection=ConnectionManager.getConnection("default");
		MsgUtil.addEventListener("80400365",OnOpenFactionExpressRankWindow);
	}
	private void OnOpenFactionExpressRankWindow(object obj)
	{
		ByteCode message=(ByteCode)obj;
		// Any error code returns before the list is touched, so the previous ranking stays and no
		// window opens.
		if(message.getErrorCode()!=ErrorCode.SUCCESS)
		{
			return;
		}
		Proto80400365 resMsg=MsgUtil.unSerialize(message.getBody(),typeof(Proto80400365)) as Proto80400365;
		// Cleared before refilling so entries from an earlier response never mix in. Entries keep
		// the server's order, with item_rank, item_name, pixel_x and pixel_y copied into index,
		// name, px and py.
		FactionExpressUtil.lastRankList.Clear();
		int count=resMsg.rank_set.Count;
		for(int j=0;j<count;j++)
		{
			FubenRankVo vo=new FubenRankVo();
			vo.index=resMsg.rank_set[j].item_rank;
			vo.name=resMsg.rank_set[j].item_name;
			vo.px=resMsg.rank_set[j].pixel_x;
			vo.py=resMsg.rank_set[j].pixel_y;
			FactionExpressUtil.lastRankList.Add(vo);
		}
		ModuleParam param=new ModuleParam("factionExpressRankWindow",0,ModuleParam.ACTION_AUTO,null);
		AppFacade.getInstance().SendNotification("menuOpen",param);
	}
}
