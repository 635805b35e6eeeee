using PureMVC.Patterns;
using Proto;
using AssemblyCSharp;

/// <summary>
/// Sends the scene changes and transfers; a granted change says so with "rSceneChanged" (the
/// windows of the old scene close), and the role push that follows it enters the new scene.
/// </summary>
public class MapWorldProxy : Proxy
{
	public new const string NAME = "MapWorldProxy";

	private IConnection con;

	public MapWorldProxy () : base (NAME)
	{
		con = ConnectionManager.getConnection ("default");
		MsgUtil.addEventListener ("51405801", rSceneChanged);
		MsgUtil.addEventListener ("51405803", rSceneChanged);
		MsgUtil.addEventListener ("51405804", rSceneChanged);
		MsgUtil.addEventListener ("51405806", rSceneChanged);
	}

	//走出口换场景
	internal void sSceneChange (object body)
	{
		Proto11405801 req = new Proto11405801 ();
		req.sceneId = (int)body;
		con.sendMsg<Proto11405801> (req);
	}

	//传送到指定位置
	internal void sTransferToSpecialPosition (object body)
	{
		BaseVo vo = body as BaseVo;
		Proto11405803 req = new Proto11405803 ();
		req.posX = vo.posX;
		req.posY = vo.posY;
		req.sceneId = vo.sceneId;
		con.sendMsg<Proto11405803> (req);
	}

	//传送(新手场等)
	internal void sTransferNewBie (object body)
	{
		BaseVo vo = body as BaseVo;
		Proto11405804 req = new Proto11405804 ();
		req.posX = vo.posX;
		req.posY = vo.posY;
		req.sceneId = vo.sceneId;
		con.sendMsg<Proto11405804> (req);
	}

	//回主城
	internal void sEnterMainCity ()
	{
		BaseCmd bcmd = new BaseCmd (11405806);
		con.sendMsg<BaseCmd> (bcmd);
	}

	void rSceneChanged (object bc)
	{
		if (((ByteCode)bc).getErrorCode () != ErrorCode.SUCCESS) return;
		SendNotification ("rSceneChanged");
	}
}
