using AssemblyCSharp;
using UnityEngine;
using Xunit;

namespace Tests
{
	public class UiTests
	{
		const string Window = "UI Root (2D)/Camera/Anchor/windowUI/greenFieldWindowPanel/greenFieldWindow";

		// The field dungeon window, opened by menuOpen as its icon opens it, shows its texts; its
		// enter button asks to enter (sEnterFieldFuben) and closes the window.
		[Fact]
		public void WindowShowsItsTextsAndItsButtonReachesItsHandler ()
		{
			Stage.Reset ();
			Stage.UIRoot ();
			LanUtil.setData ("102359=field text\n102360=rewards\n102361=enter");
			AppFacade.getInstance ().startUp ();
			Recorder recorder = new Recorder ("sEnterFieldFuben");
			AppFacade.getInstance ().RegisterMediator (recorder);
			AppFacade.getInstance ().SendNotification ("menuOpen", new ModuleParam ("greenFieldWindow", 0, ModuleParam.ACTION_OPEN));
			Stage.Frames (2);

			GameObject window = GameObject.Find (Window);
			string[] texts = System.Array.ConvertAll (window.GetComponentsInChildren<UILabel> (), l => l.text);
			Assert.Contains ("field text", texts);
			Assert.Contains ("rewards", texts);
			Button enter = System.Array.Find (window.GetComponentsInChildren<Button> (), b => b.label != null && b.label.text == "enter");

			Assert.True (UICamera.Click (enter.gameObject));
			Assert.True (recorder.Bodies.ContainsKey ("sEnterFieldFuben"));
			Assert.False (window.GetComponent<Popup> ().isShow);
			Stage.Frames (1);
			Assert.Null (GameObject.Find (Window));
		}
	}
}
