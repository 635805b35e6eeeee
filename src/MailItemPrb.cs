/*
 * Renders one mail row. setData builds the row's sprites, labels, button and collider on first
 * use, fills them from a ProtoMailInfo and remembers the mail id. Clicking the row opens
 * ReadMailPane for that id. The extract button sends a "sSubmitAttachment" notification carrying
 * the same id, and SetSelect swaps the background sprite.
 */
using System;
using UnityEngine;
using Proto;
using AssemblyCSharp;

public class MailItemPrb : MonoBehaviour
{
	private UISprite bg;
	private	UISprite stateImage;
	private UILabel nameLab,stateLab,timeLab,titleLab,lefttime;
	private Button extractBtn;
	private long thisMailID;
 	private BoxCollider bc;

	/// <summary>
	/// Each child is created only while its field is null, so repeated setData calls on a pooled
	/// row reuse the same widgets. The row's click listener is assigned, not added, on every call,
	/// so it never stacks.
	/// </summary>
	void CreateChildren()
	{
		if (bg ==null)
		{
			bg	 = UICreate.createUISprite(gameObject, "defaultBaseboard7",290,-45);
			bg.name = "backGround";
			bg.type = UISprite.Type.Sliced;
			bg.SetDimensions(728, 80);
			bg.depth = -1;
		}

		if (stateImage == null)
		{
			stateImage = UICreate.createUISprite(gameObject, "haveReadMail",-30,-49);
			stateImage.SetDimensions(51, 48);
		}
		if (nameLab == null)
		{
			 nameLab = UICreate.createLabel(gameObject,"",22,-27,100,30,20);
			nameLab.fontSize = 22;
			nameLab.pivot = UIWidget.Pivot.Center;
			nameLab.transform.localPosition = new Vector3(85,-27);
			nameLab.name = "sendName";
			nameLab.depth = 2;
		}
		if (stateLab == null)
		{
			 stateLab = UICreate.createLabel(gameObject, "",66, -59,100,30,20);
			stateLab.fontSize = 22;
			stateLab.name = "stateLab";
			stateLab.depth = 2;
		}

		if (timeLab == null)
		{
			 timeLab = UICreate.createYellowLabel(gameObject, "",165, -27,100,30,20);
			timeLab.fontSize = 21;
			timeLab.name ="timeLab";
			timeLab.depth = 2;

		}
		if (titleLab == null)
		{
			 titleLab = UICreate.createYellowLabel(gameObject, "",165, -59,100,30,20);
			titleLab.fontSize = 21;
			titleLab.name ="titleLab";
			titleLab.overflowMethod = UILabel.Overflow.ClampContent;
			titleLab.SetDimensions(250, 25);
			titleLab.depth = 2;
		}


		if (lefttime==null)
		{
			lefttime = UICreate.createLabel(gameObject,"",0,0,100,30,20);
			lefttime.fontSize = 21;
			lefttime.name="lefttime";
			lefttime.pivot = UIWidget.Pivot.Center;
			lefttime.depth = 2;
			lefttime.transform.localPosition = new Vector3(610,-64, 0);
		}
		if (extractBtn == null)
		{
			extractBtn = UICreate.createButton(gameObject, LanUtil.getValue(100063),524,-45,104,52, 24);
			extractBtn.setDepth(1);
			extractBtn.setFontSize(new Vector3(22,22,0));
			extractBtn.name ="extractBtn";
			extractBtn.onClick = onExtracClick;
		}

		// The collider roughly covers the 728x80 background centred near x 290, so a click
		// anywhere on the row reaches onMailClick through UIEventListener.
		if (bc == null)
		{
			bc = this.gameObject.AddComponent<BoxCollider>();
			bc.center = new Vector3(289f,-45,0);
			bc.size = new Vector3(732f,84,0);
		}

		UIEventListener listener = UIEventListener.Get(this.gameObject);
		listener.onClick = onMailClick;
	}

	public void setData(ProtoMailInfo mailInfo)
	{
		CreateChildren();
		// The read and unread icons have different heights (48 and 34), so the size is set again
		// on every call because a pooled row may switch state.
		if (mailInfo.has_read == 1) {
			stateImage.spriteName = "haveReadMail";
			stateImage.SetDimensions(51, 48);
			stateImage.name = "mailIcon";
			stateLab.text = LanUtil.getValue(100058);
		}else{
			stateImage.spriteName = "noReadMail";
			stateImage.SetDimensions(51, 34);
			stateImage.name = "mailIcon";
			stateLab.text = LanUtil.getValue(100059);
		}

		if(mailInfo.mail_type == 302){
			nameLab.text = LanUtil.getValue(100060);
		}else{
			nameLab.text = mailInfo.role_name;
		}
		timeLab.text = LanUtil.getValue(100061) + TimeTransform.GetNoralTime(mailInfo.mail_time.ToString());
		titleLab.text = LanUtil.getValue(100062)  +mailInfo.mail_title;
		// left_minute is turned into seconds before formatting; for example, 90 minutes becomes
		// 5400. The "[ff0000]" prefix is NGUI colour markup that draws the text red.
		lefttime.text = "[ff0000]"+ TimeTransform.getInstance().transTimeLeft(mailInfo.left_minute * 60);

		// The stored id is what both click handlers send. The extract button is visible only when
		// has_attach equals 1, and hidden for any other value.
		thisMailID = mailInfo.mail_id;
		extractBtn.gameObject.SetActive(mailInfo.has_attach == 1);

	}
	
	private void onExtracClick(GameObject go)
	{
		AppFacade.getInstance().SendNotification("sSubmitAttachment",thisMailID);
	}

	public void onMailClick(GameObject go)
	{
		ReadMailPane.getInstance().showWindow(thisMailID);
	}

	public void SetSelect(bool Selected)
	{
		bg.spriteName = Selected ? "defaultBaseboard4" : "defaultBaseboard3";
	}
}
