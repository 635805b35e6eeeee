/*
 * Connects petsEvolutionWindow to the three reply notifications. Each body is forwarded to the
 * matching window handler, cast with as, so a body of the wrong type arrives as null.
 */
using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using Proto;
public class petsEvolutionMediator :Mediator
{
	public const string NAME = "petsEvolutionMediator";
	public petsEvolutionMediator (object viewComponent):base(NAME,viewComponent)
	{}
	/// <summary>
	/// Casts ViewComponent on each access and returns null if it is not a petsEvolutionWindow.
	/// </summary>
	public petsEvolutionWindow view
	{
		get
		{
			return ViewComponent as petsEvolutionWindow;
		}
	}
	
	public override IList<string> ListNotificationInterests()
	{
		List<string> list = new List<string>();
		list.Add("rResetBtn");
		list.Add("rEvolutionBtn");
		list.Add("rChoosePetsBtn");
		return list;
	}
	
	public override void HandleNotification(INotification notification)
	{
		string name = notification.Name;
		object body = notification.Body;
		switch(name){
		case "rResetBtn":
			view.rPetsReset(body as Proto51400527);
			break;
		case "rEvolutionBtn":
			view.rPetsEvolution(body as Proto51400528);
			break;
		case "rChoosePetsBtn":
			view.rChoosePets(body as Proto51400529);
			break;
		}
	}
}
