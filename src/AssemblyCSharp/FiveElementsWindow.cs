using UnityEngine;

namespace AssemblyCSharp
{
	/// <summary>
	/// The five-elements dungeon's choice of the boss's property: a button for each of the six
	/// choices the dungeon knows (0 to 5, the zones its info panel also sends) and the seconds left
	/// to choose. FiveElementsMediator hands it the server's state; FuBenProxy closes it once the
	/// choice is made or the time is out.
	/// </summary>
	public class FiveElementsWindow : Window
	{
		private const int CHOICES = 6;

		private FiveElementsMediator mediator;
		private Button[] choiceButtons = new Button[CHOICES];
		private UILabel lblTime;
		private int leftTime;

		protected override void OnStart ()
		{
			setBGStyle ("defaultBaseboard0");
			setSize (600, 300);
			gameObject.name = "fubenFiveWindow";

			for (int i = 0; i < CHOICES; i++) {
				Button btn = UICreate.createButton (content, "", 0, 0, 80, 60, 22);
				btn.name = "choice" + i;
				btn.setLocation (60 + i * 96, -90, -10);
				btn.onClick = onChoice;
				choiceButtons [i] = btn;
			}
			lblTime = UICreate.createLabel (content, "", 0, 0, 100, 30, 20);
			lblTime.name = "lblTime";
			lblTime.pivot = UIWidget.Pivot.Center;
			lblTime.transform.localPosition = new Vector3 (w / 2, -180, 0);

			mediator = new FiveElementsMediator (FiveElementsMediator.NAME, this);
			AppFacade.getInstance ().RegisterMediator (mediator);
		}

		/// <summary>The seconds left to choose; the count runs down here until the next state.</summary>
		public void setData (Proto.Proto80400929 data)
		{
			leftTime = data.left_time;
			showTime ();
			CancelInvoke ("countDown");
			if (data.is_ok == 0 && leftTime > 0)
				InvokeRepeating ("countDown", 1, 1);
		}

		private void countDown ()
		{
			leftTime--;
			showTime ();
			if (leftTime <= 0)
				CancelInvoke ("countDown");
		}

		private void showTime ()
		{
			if (lblTime != null)
				lblTime.text = (leftTime < 0 ? 0 : leftTime).ToString ();
		}

		private void onChoice (GameObject go)
		{
			for (int i = 0; i < CHOICES; i++) {
				if (choiceButtons [i] != null && choiceButtons [i].gameObject == go)
					AppFacade.getInstance ().SendNotification ("sFiveSelectPropeety", i);
			}
		}

		public override void destroy ()
		{
			CancelInvoke ("countDown");
			base.destroy ();
			if (mediator != null)
				AppFacade.getInstance ().RemoveMediator (FiveElementsMediator.NAME);
		}
	}
}
