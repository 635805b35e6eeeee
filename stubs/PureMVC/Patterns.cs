// Stands in for the PureMVC framework's patterns (PureMVC.Patterns): facade, notifier, notification, command, proxy, mediator.
using System;
using System.Collections.Generic;
using PureMVC.Core;
using PureMVC.Interfaces;

namespace PureMVC.Patterns
{
	public class Notification : INotification
	{
		public Notification (string name, object body = null, string type = null)
		{
			Name = name;
			Body = body;
			Type = type;
		}

		public string Name { get; private set; }

		public object Body { get; set; }

		public string Type { get; set; }

		public override string ToString ()
		{
			return "Notification Name: " + Name + " Body: " + (Body == null ? "null" : Body.ToString ()) + " Type: " + (Type ?? "null");
		}
	}

	/// <summary>One facade holds the controller, model and view; the last one built is Facade.Instance.</summary>
	public class Facade : IFacade
	{
		protected static IFacade m_instance;
		protected IController m_controller;
		protected IModel m_model;
		protected IView m_view;

		public Facade ()
		{
			m_instance = this;
			InitializeFacade ();
		}

		public static IFacade Instance {
			get {
				if (m_instance == null) {
					new Facade ();
				}
				return m_instance;
			}
		}

		protected virtual void InitializeFacade ()
		{
			InitializeModel ();
			InitializeController ();
			InitializeView ();
		}

		protected virtual void InitializeController ()
		{
			if (m_controller == null) {
				m_controller = new Controller ();
			}
		}

		protected virtual void InitializeModel ()
		{
			if (m_model == null) {
				m_model = new Model ();
			}
		}

		protected virtual void InitializeView ()
		{
			if (m_view == null) {
				m_view = new View ();
			}
		}

		public virtual void RegisterCommand (string notificationName, Type commandType)
		{
			m_controller.RegisterCommand (notificationName, commandType);
		}

		public virtual void RemoveCommand (string notificationName)
		{
			m_controller.RemoveCommand (notificationName);
		}

		public virtual bool HasCommand (string notificationName)
		{
			return m_controller.HasCommand (notificationName);
		}

		public virtual void RegisterProxy (IProxy proxy)
		{
			m_model.RegisterProxy (proxy);
		}

		public virtual IProxy RetrieveProxy (string proxyName)
		{
			return m_model.RetrieveProxy (proxyName);
		}

		public virtual IProxy RemoveProxy (string proxyName)
		{
			return m_model.RemoveProxy (proxyName);
		}

		public virtual bool HasProxy (string proxyName)
		{
			return m_model.HasProxy (proxyName);
		}

		public virtual void RegisterMediator (IMediator mediator)
		{
			m_view.RegisterMediator (mediator);
		}

		public virtual IMediator RetrieveMediator (string mediatorName)
		{
			return m_view.RetrieveMediator (mediatorName);
		}

		public virtual IMediator RemoveMediator (string mediatorName)
		{
			return m_view.RemoveMediator (mediatorName);
		}

		public virtual bool HasMediator (string mediatorName)
		{
			return m_view.HasMediator (mediatorName);
		}

		/// <summary>The mapped command runs first, then every interested mediator. A cleared facade delivers to no one.</summary>
		public virtual void NotifyObservers (INotification notification)
		{
			// PureMVC reaches commands through the view's observer list, so a command registered
			// after a mediator runs after it; here the order in which the two were registered
			// never matters.
			if (m_controller != null) {
				m_controller.ExecuteCommand (notification);
			}
			if (m_view != null) {
				m_view.NotifyObservers (notification);
			}
		}

		public virtual void SendNotification (string notificationName)
		{
			NotifyObservers (new Notification (notificationName));
		}

		public virtual void SendNotification (string notificationName, object body)
		{
			NotifyObservers (new Notification (notificationName, body));
		}

		public virtual void SendNotification (string notificationName, object body, string type)
		{
			NotifyObservers (new Notification (notificationName, body, type));
		}
	}

	/// <summary>Base of commands, proxies and mediators: sends through the current facade.</summary>
	public class Notifier : INotifier
	{
		protected IFacade Facade {
			get { return PureMVC.Patterns.Facade.Instance; }
		}

		public virtual void SendNotification (string notificationName)
		{
			Facade.SendNotification (notificationName);
		}

		public virtual void SendNotification (string notificationName, object body)
		{
			Facade.SendNotification (notificationName, body);
		}

		public virtual void SendNotification (string notificationName, object body, string type)
		{
			Facade.SendNotification (notificationName, body, type);
		}
	}

	public class SimpleCommand : Notifier, ICommand
	{
		public virtual void Execute (INotification notification)
		{
		}
	}

	public class Proxy : Notifier, IProxy
	{
		public const string NAME = "Proxy";

		protected string m_proxyName;

		public Proxy () : this (NAME, null)
		{
		}

		public Proxy (string proxyName) : this (proxyName, null)
		{
		}

		public Proxy (string proxyName, object data)
		{
			m_proxyName = proxyName ?? NAME;
			Data = data;
		}

		public virtual string ProxyName {
			get { return m_proxyName; }
		}

		public virtual object Data { get; set; }

		public virtual void OnRegister ()
		{
		}

		public virtual void OnRemove ()
		{
		}
	}

	public class Mediator : Notifier, IMediator
	{
		public const string NAME = "Mediator";

		protected string m_mediatorName;

		public Mediator () : this (NAME, null)
		{
		}

		public Mediator (string mediatorName) : this (mediatorName, null)
		{
		}

		public Mediator (string mediatorName, object viewComponent)
		{
			m_mediatorName = mediatorName ?? NAME;
			ViewComponent = viewComponent;
		}

		public virtual string MediatorName {
			get { return m_mediatorName; }
		}

		public virtual object ViewComponent { get; set; }

		public virtual IList<string> ListNotificationInterests ()
		{
			return new List<string> ();
		}

		public virtual void HandleNotification (INotification notification)
		{
		}

		public virtual void OnRegister ()
		{
		}

		public virtual void OnRemove ()
		{
		}
	}
}
