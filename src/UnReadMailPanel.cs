/*
 * Tab for unread mail. On init it sets the current tab name, sends "sMailList", and passes
 * MailDataCenter.noRead to the mail window.
 */
using UnityEngine;
using PureMVC.Patterns;
using AssemblyCSharp;

public class UnReadMailPanel : MonoBehaviour,ITabbed {
	void Start () {
		name = "UnReadMailPanel";
		transform.localScale = Vector3.one;
	}
	
	public void init(){
		MailDataCenter.currentTabName = "unRead";
		// The list request is sent before the window is handed the noRead data. The window
		// therefore shows the data held at this moment.
		Facade.Instance.SendNotification("sMailList");
		MailWindow.instance.index = 0;
		MailWindow.instance.addNewMessage(MailDataCenter.noRead,0);
	}
	
	
	public void dispose(){}
	
	

	public bool isCreated() {return true;}
	
	public string getTitle(){
		
		return LanUtil.getValue(100039);
	}
	
	public string getEnglishTitle(){
		
		return "UnReadedMail";
	}
}
