using AssemblyCSharp;
using UnityEngine;
using Xunit;

namespace Tests
{
	public class MvcTests
	{
		// menuOpen builds the tower window, whose start registers MagicTowerMediator; sGetWindowInfo
		// runs MagicTowerCommand, which asks MagicTowerProxy (registered by startUp), whose
		// rGetWindowInfo reaches the mediator, which fills the window.
		[Fact]
		public void CommandReachesProxyWhoseNotificationReachesMediator ()
		{
			Stage.Reset ();
			Stage.UIRoot ();
			AppFacade.getInstance ().startUp ();
			AppFacade.getInstance ().SendNotification ("menuOpen", new ModuleParam ("MagicTower", 0, ModuleParam.ACTION_OPEN));
			Stage.Frames (1);
			UILabel level = GameObject.Find ("UI Root (2D)/Camera/Anchor/windowUI/MagicTowerPanel/MagicTower/content/levelLabel").GetComponent<UILabel> ();
			level.text = "";

			AppFacade.getInstance ().SendNotification ("sGetWindowInfo", 0);
			// the level needed for the first floor, as the fuben table gives it ("0级" without one)
			Assert.Equal (MagicInfoControl.Instance.GetInfo (0).needLevel, level.text);
			Assert.EndsWith ("级", level.text);
		}
	}
}
