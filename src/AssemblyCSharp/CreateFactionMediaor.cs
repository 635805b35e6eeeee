/*
 * PureMVC mediator that wraps a CreateFactionWindow and subscribes to the "rFactionDonate"
 * notification. getView casts the stored view component back to that window type, which gives null
 * if some other object was passed to the constructor.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using PureMVC.Patterns;
using PureMVC.Interfaces;

namespace AssemblyCSharp
{
	public class CreateFactionMediaor : Mediator
	{
		/// <summary>
		/// The new modifier hides the base Mediator's NAME, so this mediator is registered and
		/// looked up under its own key.
		/// </summary>
		public new const string NAME = "CreateFactionMediaor";
		public CreateFactionMediaor(System.Object viewComponent ):base(CreateFactionMediaor.NAME, viewComponent)
		{
		}
		
		public CreateFactionWindow getView(){
			return  this.ViewComponent as CreateFactionWindow;
		}
		
		public override IList<string> ListNotificationInterests()
		{
			IList<string> list = new List<string>();
			list.Add ("rFactionDonate");
			return list;
		}
		
		public override void HandleNotification(INotification notification)
		{
			string noteName = notification.Name;
			object _parameter_ = notification.Body;
			switch (noteName){
			}
		}


	}
}
