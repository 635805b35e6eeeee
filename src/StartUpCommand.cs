// The project's own command of "startUp": registers every proxy of the game (each under its own NAME, as the commands look them up) and the start's own notification.
using System;
using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using UnityEngine;

public class StartUpCommand : SimpleCommand
{
	public override void Execute (INotification notification)
	{
		foreach (Type type in proxyTypes ()) {
			try {
				Facade.RegisterProxy ((IProxy)Activator.CreateInstance (type));
			} catch (Exception e) {
				Debug.LogError ("StartUpCommand: " + type.Name + " not registered: " + (e.InnerException ?? e).Message);
			}
		}
		// the role's name from CreateRolePanel goes to the server
		Facade.RegisterCommand ("sChangeRoleName", typeof (MainWinCommand));
	}

	/// <summary>
	/// Every proxy class of the game's code that can be made without arguments, by name.
	/// </summary>
	private static List<Type> proxyTypes ()
	{
		List<Type> list = new List<Type> ();
		foreach (Type type in typeof (StartUpCommand).Assembly.GetTypes ())
			if (typeof (Proxy).IsAssignableFrom (type) && !type.IsAbstract && type.GetConstructor (Type.EmptyTypes) != null)
				list.Add (type);
		list.Sort ((a, b) => string.CompareOrdinal (a.Name, b.Name));
		return list;
	}
}
