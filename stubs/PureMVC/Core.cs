// Stands in for the PureMVC framework's core actors (PureMVC.Core): controller, model and view.
using System;
using System.Collections.Generic;
using PureMVC.Interfaces;

namespace PureMVC.Core
{
	/// <summary>Maps notification names to command types; builds a new command for each notification.</summary>
	public class Controller : IController
	{
		protected readonly Dictionary<string, Type> m_commandMap = new Dictionary<string, Type> ();

		public virtual void RegisterCommand (string notificationName, Type commandType)
		{
			// Only fills the map; in PureMVC, registering a command also adds an observer for the
			// name to the view, whereas here the view never hears of commands and
			// Facade.NotifyObservers calls ExecuteCommand for each notification.
			m_commandMap[notificationName] = commandType;
		}

		public virtual void ExecuteCommand (INotification notification)
		{
			Type commandType;
			if (!m_commandMap.TryGetValue (notification.Name, out commandType)) {
				return;
			}
			ICommand command = (ICommand)Activator.CreateInstance (commandType);
			command.Execute (notification);
		}

		public virtual void RemoveCommand (string notificationName)
		{
			m_commandMap.Remove (notificationName);
		}

		public virtual bool HasCommand (string notificationName)
		{
			return m_commandMap.ContainsKey (notificationName);
		}
	}

	/// <summary>Holds the proxies by name.</summary>
	public class Model : IModel
	{
		protected readonly Dictionary<string, IProxy> m_proxyMap = new Dictionary<string, IProxy> ();

		public virtual void RegisterProxy (IProxy proxy)
		{
			m_proxyMap[proxy.ProxyName] = proxy;
			proxy.OnRegister ();
		}

		public virtual IProxy RetrieveProxy (string proxyName)
		{
			IProxy proxy;
			return m_proxyMap.TryGetValue (proxyName, out proxy) ? proxy : null;
		}

		public virtual IProxy RemoveProxy (string proxyName)
		{
			IProxy proxy;
			if (!m_proxyMap.TryGetValue (proxyName, out proxy)) {
				return null;
			}
			m_proxyMap.Remove (proxyName);
			proxy.OnRemove ();
			return proxy;
		}

		public virtual bool HasProxy (string proxyName)
		{
			return m_proxyMap.ContainsKey (proxyName);
		}
	}

	/// <summary>Holds the mediators by name and tells each one the notifications it lists interest in.</summary>
	public class View : IView
	{
		protected readonly Dictionary<string, IMediator> m_mediatorMap = new Dictionary<string, IMediator> ();
		protected readonly Dictionary<string, List<IMediator>> m_observerMap = new Dictionary<string, List<IMediator>> ();

		public virtual void NotifyObservers (INotification notification)
		{
			List<IMediator> observers;
			// Mediators are the only observers here; PureMVC's view holds IObserver entries,
			// commands among them, and calls them in the order they were registered.
			if (!m_observerMap.TryGetValue (notification.Name, out observers)) {
				return;
			}
			// A copy, since a handler may register or remove mediators.
			foreach (IMediator mediator in observers.ToArray ()) {
				mediator.HandleNotification (notification);
			}
		}

		public virtual void RegisterMediator (IMediator mediator)
		{
			if (m_mediatorMap.ContainsKey (mediator.MediatorName)) {
				return;
			}
			m_mediatorMap[mediator.MediatorName] = mediator;
			IList<string> interests = mediator.ListNotificationInterests ();
			if (interests != null) {
				foreach (string name in interests) {
					List<IMediator> observers;
					if (!m_observerMap.TryGetValue (name, out observers)) {
						observers = new List<IMediator> ();
						m_observerMap[name] = observers;
					}
					observers.Add (mediator);
				}
			}
			mediator.OnRegister ();
		}

		public virtual IMediator RetrieveMediator (string mediatorName)
		{
			IMediator mediator;
			return m_mediatorMap.TryGetValue (mediatorName, out mediator) ? mediator : null;
		}

		public virtual IMediator RemoveMediator (string mediatorName)
		{
			IMediator mediator;
			if (!m_mediatorMap.TryGetValue (mediatorName, out mediator)) {
				return null;
			}
			foreach (List<IMediator> observers in m_observerMap.Values) {
				observers.Remove (mediator);
			}
			m_mediatorMap.Remove (mediatorName);
			mediator.OnRemove ();
			return mediator;
		}

		public virtual bool HasMediator (string mediatorName)
		{
			return m_mediatorMap.ContainsKey (mediatorName);
		}
	}
}
