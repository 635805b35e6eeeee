// The project's own component of the login scene's panel: after the sign-in it shows the server list; it connects to the chosen server, logs the role in and goes on to the main scene with the role's data; a later role push changes the scene.
using UnityEngine;
using AssemblyCSharp;
using Proto;

public class ServerProxy : MonoBehaviour
{
	/// <summary>
	/// Name of the child that holds the server list (ServerList and GameServerDll), the name
	/// AnnouncementPanel finds its sibling by.
	/// </summary>
	private const string SERVER_LIST = "serverListpanel2";

	/// <summary>
	/// The platform's sign-in is through: the login panel gives way to the server list.
	/// </summary>
	public void paltformLoginBack ()
	{
		Transform list = transform.Find (SERVER_LIST);
		GameServerDll dll = list.GetComponent<GameServerDll> ();
		dll.loginPanel.SetActive (false);
		dll.tipLbl.SetActive (false);
		ServerList.isNeedLoadServerList = true;
		list.gameObject.SetActive (true);
	}

	/// <summary>
	/// Connects to the chosen server and logs the account's role in.
	/// </summary>
	public void connect (string ip, int port)
	{
		IMainConnection con = ConnectionManager.getManager ().getMainConnection ();
		if (!con.connect (ip, port)) {
			ActivityIndicatorPrefab.Hide ();
			TipDialog.Show (Lang.getValue ("10001"), null, null, Lang.getValue ("10008"), "Cancel", 0, 0);
			return;
		}
		MsgUtil.addEventListener ("50100001", onLogin);
		MsgUtil.addEventListener ("80400101", onRoleData);
		Proto10100001 msg = new Proto10100001 ();
		msg.user_id = ServerConfig.userID;
		msg.server_id = ServerConfig.serverId;
		msg.sign = ServerConfig.sign;
		msg.time = ServerConfig.time;
		msg.flag = ServerConfig.flag;
		msg.market = ServerConfig.market;
		msg.token = ServerConfig.Token;
		con.sendMsg<Proto10100001> (msg);
	}

	private void onLogin (object evt)
	{
		ByteCode bc = (ByteCode)evt;
		if (bc.getErrorCode () != ErrorCode.SUCCESS) {
			ActivityIndicatorPrefab.Hide ();
			TipDialog.Show (Lang.getValue ("10013"), null, null, Lang.getValue ("10008"), "Cancel", 0, 0);
			return;
		}
		Proto50100001 msg = MsgUtil.unSerialize (bc.getBody (), typeof (Proto50100001)) as Proto50100001;
		ConnectionManager.getManager ().getMainConnection ().setRoleId (msg.role_id);
	}

	/// <summary>
	/// The role's data: the main scene is loaded behind the loading screen.
	/// </summary>
	private void onRoleData (object evt)
	{
		// the listener stays after the login; once the login scene is gone a role push is a change
		// of scene: the role enters the scene it names
		if (this == null) {
			PlayerData.getInstance ().parsePlayerData (((ByteCode)evt).getBody ());
			AppFacade.getInstance ().SendNotification ("sceneEnter");
			// the scene's kind: dungeon panels, exit button, parts of the main screen
			FuBenUtil.getInstance ().updateScene (PlayerData.getInstance ().data.sceneId);
			return;
		}
		PlayerData.getInstance ().parsePlayerData (((ByteCode)evt).getBody ());
		SDKInterface.ServerLogin ();
		LoadingScreen.getInstance ().changeScene (3, 1);
		Application.LoadLevel ("test");
	}

	void Update ()
	{
		LoadManager.getInstance ().OnFrame ();
	}
}
