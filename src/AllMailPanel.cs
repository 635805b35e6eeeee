/*
 * Mail tab page that plugs into a tabbed window through ITabbed. On init it sets the current mail
 * tab to all, resets the window index to 0 and asks the mail command chain for the mail list.
 */
using UnityEngine;
using PureMVC.Interfaces;
using Proto;
using PureMVC.Patterns;

/**
 * 信箱面板总类
 */

public class AllMailPanel : MonoBehaviour,ITabbed
{
    void Start()
    {
		this.gameObject.name = "AllMailPanel";
        transform.localScale = Vector3.one;
    }

    public void init()
    {
		MailDataCenter.currentTabName = "all";      		
		MailWindow.instance.index = 0;		
        Facade.Instance.SendNotification("sMailList");
    }

    public void dispose()
    {
    }

    #region ITabbed 成员

    public bool isCreated()
    {
        return true;
    }

    public string getTitle()
    {
        return LanUtil.getValue(100037);
    }

    public string getEnglishTitle()
    {
        return "AllMail";
    }

    #endregion
}
