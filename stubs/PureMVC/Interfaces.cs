// Stands in for the PureMVC framework's interfaces (PureMVC.Interfaces).
using System;
using System.Collections.Generic;

namespace PureMVC.Interfaces
{
	public interface INotification
	{
		string Name { get; }
		object Body { get; set; }
		string Type { get; set; }
	}

	public interface INotifier
	{
		void SendNotification (string notificationName);
		void SendNotification (string notificationName, object body);
		void SendNotification (string notificationName, object body, string type);
	}

	public interface ICommand : INotifier
	{
		void Execute (INotification notification);
	}

	public interface IProxy : INotifier
	{
		string ProxyName { get; }
		object Data { get; set; }
		void OnRegister ();
		void OnRemove ();
	}

	public interface IMediator : INotifier
	{
		string MediatorName { get; }
		object ViewComponent { get; set; }
		IList<string> ListNotificationInterests ();
		void HandleNotification (INotification notification);
		void OnRegister ();
		void OnRemove ();
	}

	public interface IController
	{
		void RegisterCommand (string notificationName, Type commandType);
		void ExecuteCommand (INotification notification);
		void RemoveCommand (string notificationName);
		bool HasCommand (string notificationName);
	}

	public interface IModel
	{
		void RegisterProxy (IProxy proxy);
		IProxy RetrieveProxy (string proxyName);
		IProxy RemoveProxy (string proxyName);
		bool HasProxy (string proxyName);
	}

	/// <summary>
	/// No observer members here: PureMVC's IView also has RegisterObserver and RemoveObserver,
	/// which take an IObserver type this stub lacks.
	/// </summary>
	public interface IView
	{
		void NotifyObservers (INotification notification);
		void RegisterMediator (IMediator mediator);
		IMediator RetrieveMediator (string mediatorName);
		IMediator RemoveMediator (string mediatorName);
		bool HasMediator (string mediatorName);
	}

	public interface IFacade : INotifier
	{
		void RegisterProxy (IProxy proxy);
		IProxy RetrieveProxy (string proxyName);
		IProxy RemoveProxy (string proxyName);
		bool HasProxy (string proxyName);
		void RegisterCommand (string notificationName, Type commandType);
		void RemoveCommand (string notificationName);
		bool HasCommand (string notificationName);
		void RegisterMediator (IMediator mediator);
		IMediator RetrieveMediator (string mediatorName);
		IMediator RemoveMediator (string mediatorName);
		bool HasMediator (string mediatorName);
		void NotifyObservers (INotification notification);
	}
}
