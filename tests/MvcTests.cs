using AssemblyCSharp;
using UnityEngine;
using Xunit;

namespace Tests
{
	public class MvcTests
	{
		// A window opened again registers a new mediator under the same name: the old one goes, so
		// a notification reaches only the new one.
		[Fact]
		public void MediatorUnderATakenNameReplacesTheOldOne ()
		{
			Stage.Reset ();
			Recorder old = new Recorder ("rGetWindowInfo"), now = new Recorder ("rGetWindowInfo");
			AppFacade.getInstance ().RegisterMediator (old);
			AppFacade.getInstance ().RegisterMediator (now);
			AppFacade.getInstance ().SendNotification ("rGetWindowInfo", 1);
			Assert.Empty (old.Bodies);
			Assert.Equal (1, now.Bodies ["rGetWindowInfo"]);
		}
	}
}
