// The project's own command of "sceneEnter": the role's world and scene, the window registry, the main screen (MainPanel), the first requests of the scene and of the game (the kept hook settings, the skill list), and the naming of a new role.
using PureMVC.Interfaces;
using PureMVC.Patterns;
using AssemblyCSharp;

public class SceneEnterCommand : SimpleCommand
{
	public override void Execute (INotification notification)
	{
		RoleData data = PlayerData.getInstance ().data;
		ModuleConfig.getInstance ();
		GameWorld world = GlobalVar.gameWorld != null ? GlobalVar.gameWorld : new GameWorld ();
		world.enterScene (data);
		if (GlobalVar.mainPanel == null) {
			NewBieUtil.InitNewBie ();
			GlobalVar.mainPanel = new MainPanel ();
			// the hook settings kept from the last game, the role's skills for the skill ring
			SendNotification ("sHookingInfo");
			SendNotification ("sSkillList");
		}
		SendNotification ("sTaskList");
		// the loading screen of the login closes
		LoadingScreen.getInstance ().changeScene (0, 0);
		// a role without a name is new: it is named first
		if (string.IsNullOrEmpty (data.nickname))
			CreateRolePanel.getInstance ().show ();
	}
}
