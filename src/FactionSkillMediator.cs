/*
 * Hands each faction skill reply, skill click and item init notification to the FactionSkillWindow
 * it wraps, casting the body to the type that window method takes.
 */
using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using System.Collections;

/// <summary>
/// Routes the faction skill replies and the skill list clicks to FactionSkillWindow.
/// </summary>
public class FactionSkillMediator : Mediator
{
	public new const string NAME = "FactionSkillMediator";

	public FactionSkillMediator (object viewComponent) : base (NAME, viewComponent)
	{
	}

	/// <summary>
	/// Null if the view component is not a FactionSkillWindow.
	/// </summary>
	public FactionSkillWindow view {
		get { return ViewComponent as FactionSkillWindow; }
	}

	/// <summary>
	/// Only these four names reach HandleNotification.
	/// </summary>
	public override IList<string> ListNotificationInterests ()
	{
		List<string> list = new List<string> ();
		list.Add ("rFactionSkill");
		list.Add ("rLearnFactionSkill");
		list.Add ("clickFactionSkill");
		list.Add ("initFactionSkillItem");
		return list;
	}

	public override void HandleNotification (INotification notification)
	{
		object body = notification.Body;
		switch (notification.Name) {
		case "rFactionSkill":
			view.returnSkills (body as Hashtable);
			break;
		case "rLearnFactionSkill":
			view.returnUpgradeSkills (body as Hashtable);
			break;
		case "clickFactionSkill":
			view.returnClickSkill (body as FactionSkillItemVO);
			break;
		case "initFactionSkillItem":
			// A direct cast: a non-string body throws here, while the as-casts above pass null
			// instead.
			view.returnInitItem ((string)body);
			break;
		}
	}
}
