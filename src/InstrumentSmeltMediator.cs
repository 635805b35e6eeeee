/*
 * Connects InstrumentSmeltWindow to PureMVC: it subscribes to four notifications and passes each
 * one's body, cast to the expected type, to the matching window method. A body of the wrong type
 * arrives at the window as null.
 */
using System;
using System.Collections;
using PureMVC.Patterns;
using PureMVC.Interfaces;
using Proto;
using AssemblyCSharp;
using System.Collections.Generic;

public class InstrumentSmeltMediator : Mediator
{
        /// <summary>
        /// new hides the base NAME constant; this value is the key under which the mediator is
        /// registered and later removed.
        /// </summary>
        public new const string NAME = "InstrumentSmeltMediator";

        public InstrumentSmeltMediator(System.Object viewComponent) : base(NAME, viewComponent) { }
	
		public InstrumentSmeltWindow getView()
    	{
			// Returns null when the view component is not an InstrumentSmeltWindow, so every
			// handler below assumes the correct window was supplied.
			return (ViewComponent as InstrumentSmeltWindow);
    	}
	
        public override IList<string> ListNotificationInterests()
        {
			List<string> list=new List<string>();
            list.Add( "InstrumentSmeltInfo");
            list.Add( "rInstrumentSmelt");
            list.Add("InstrumentSmeltPutIn");
            list.Add("InstrumentSmeltPutOut");
            return list;
        }

		override public void HandleNotification(PureMVC.Interfaces.INotification notification)
		{
			string name = notification.Name;
			object data = notification.Body;

			switch (name)
			{
            case "InstrumentSmeltInfo":
                getView().setData(data);
                break;
                case "rInstrumentSmelt":
				    getView().setSmelt(data as Proto51403802);
				break;
                case "InstrumentSmeltPutIn":
                    getView().setPutInItem(data as InstrumentVO);
                    break;
                case "InstrumentSmeltPutOut":
                    getView().setPutOutMaterial(data as InstrumentVO);
                    break;
			}
		}
	
	
}
