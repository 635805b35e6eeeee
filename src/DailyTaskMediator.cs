/*
 * Connects DailyTaskWindow to PureMVC notifications. It registers interest in the refresh and jump
 * notifications and forwards each to the window, either reloading the list or opening the window
 * tied to a task id.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using UnityEngine;
public class DailyTaskMediator : Mediator
{
    public new const string NAME = "DailyTaskMediator";
    public DailyTaskMediator(System.Object viewComponent) : base(NAME, viewComponent)
    {
    }
    public DailyTaskWindow getView()
    {
        return ViewComponent as DailyTaskWindow;
    }

    public override IList<string> ListNotificationInterests()
    {
        List<string> mList = new List<string>();
        mList.Add("LRefreshDailyTaskInfo");
        mList.Add("LJumpOtherWindowFromDailyTask");
        return mList;
    }

    public override void HandleNotification(INotification notification)
    {
        string name = notification.Name;
        object body = notification.Body;
        switch (name)
        {
            case "LRefreshDailyTaskInfo":
                this.getView().SetListData();

                break;
            case "LJumpOtherWindowFromDailyTask":

                // The body must be a boxed int task id, as DailyTaskListCell sends it; any other
                // type makes the cast throw.
                this.getView().JumpToOtherWindow((int)body);

                break;
        }

    }
}
