/*
 * Connects the ranking window to PureMVC notifications. rGetRankList passes the proxy's list table
 * to setDatas, and rSetRankingModel passes the single-player reply, cast to Proto50100702, to
 * setModel.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using Proto;
using AssemblyCSharp;

public class RankingMediator:Mediator{//冲榜

	public const string NAME = "RankingMediator";
	
	public RankingMediator(System.Object viewComponent): base(NAME, viewComponent) {
	}
	
	/// <summary>
	/// The view component given at construction, cast to RankingWindow; it is null if the component
	/// is another type.
	/// </summary>
	public RankingWindow view {
		get {
			return ViewComponent as RankingWindow;
		}
	}
	
	public override IList<string> ListNotificationInterests() {
		List<string> notifications = new List<string>();
		notifications.Add("rGetRankList");
		notifications.Add("rSetRankingModel");
		return notifications;
	}
	
	public override void HandleNotification( INotification notification ) {
		string name = notification.Name;
		object body = notification.Body;
		switch (name) {
		case "rGetRankList":
			view.setDatas(body);
			break;
		case "rSetRankingModel":
			view.setModel(body as Proto50100702);
			break;
		}
	}
}
