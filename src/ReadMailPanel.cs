/*
 * Tab for already-read mail. On init it marks the current tab as "haveRead", resets the mail
 * window index to 0, and passes MailDataCenter.haveRead to the window.
 */
using UnityEngine;
using AssemblyCSharp;

public class ReadMailPanel : MonoBehaviour,ITabbed {
	
	// Use this for initialization
	void Start () {
		name = "ReadMailPanel";
		transform.localScale = Vector3.one; 
	}
	/// <summary>
	/// MailWindow.instance must already exist when the tab is initialized.
	/// </summary>
	public void init(){
		MailDataCenter.currentTabName = "haveRead";
		MailWindow.instance.index = 0;
		MailWindow.instance.addNewMessage(MailDataCenter.haveRead,0);
	}
	public void dispose(){
		
	}


	public bool isCreated() {return true;}
	
	public string getTitle(){
		
		return LanUtil.getValue(100038);
	}
	
	public string getEnglishTitle(){
		
		return "ReadMail";
	}
	
}
