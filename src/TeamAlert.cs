/*
 * Shows a two-button popup for a team invite or request and sends the player's choice as a
 * notification. showWindow reads the player data from a Hashtable and stores the title and text.
 * OnStart builds the widgets from those stored strings, and showWindow also updates the labels
 * directly if they already exist. A button click sends the button index and the stored id, then
 * closes the window; getInstance creates the window again after destroy.
 */
using System;
using UnityEngine;
using System.Collections;
using AssemblyCSharp;

public class TeamAlert :Window {

	private static TeamAlert instance;
	private UILabel lblTitle;
	private UILabel lblContent;
	private string title;
	private string txt;
	private int type;
	private long id;

	protected override void OnStart ()
	{
		setSize(400, 300);
		setBGStyle("defaultBaseboard0");
		UISprite titleSp = UICreate.createUISprite(content, "titleBg7", 200, 15);
		titleSp.depth = 3;
		titleSp.SetDimensions(360, 30);
		lblTitle = UICreate.createLabel(titleSp.gameObject, title, 0, 0, 100, 30, 20);
		lblTitle.pivot = UIWidget.Pivot.Center;
		lblTitle.transform.localPosition = Vector3.zero;
		lblTitle.depth = 4;

		titleSp = UICreate.createUISprite(content, "defaultBaseboard10", 200, -76);
		titleSp.SetDimensions(340, 140);
		titleSp.depth = 2;
		titleSp.type = UISprite.Type.Sliced;
		titleSp = UICreate.createUISprite(content, "defaultBaseboard6", 200, -76 );
		titleSp.SetDimensions(320, 120);
		titleSp.depth = 2;
		titleSp.type = UISprite.Type.Sliced;

		lblContent = UICreate.createYellowLabel (content, txt , 0, 0, 100, 30, 20); 
		lblContent.pivot = UIWidget.Pivot.Center;
        lblContent.overflowMethod = UILabel.Overflow.ShrinkContent;
		lblContent.depth = 3;
		lblContent.fontSize = 25;
		lblContent.spacingY = 25;
		lblContent.transform.localPosition = new Vector3 ( 200, -76);
		lblContent.SetDimensions (320, 100);

        UILabel lbl3 = UICreate.createYellowLabel(content, LanUtil.getValue("106135"), 24, -225, 100, 30, 20);
		lbl3.depth = 1;

		for (int i = 0; i < 2; i++) {
			// Two buttons, named "0" and "1", with text keys 106134 and 106133. They sit 100 units
			// left and right of the centre.
			Button btn = UICreate.createButton (content, LanUtil.getValue(106134-i), 0, 0, 96, 53, 24);
			btn.name = i.ToString();
			btn.setLocation(w / 2 + (i == 1 ? 100 : -100), - 180, - 10);
			btn.isClickSound = true;
			btn.onClick = onBtnClick;
			btn.setDepth(1);
		}
	}

	protected override void OnLaterStart ()
	{
		base.OnLaterStart ();
		updateReaderQ(3420);
		setPanelLocation(new Vector3(0, 0, -150));
		setLocation(-w / 2, h / 2, -400);
	}

    public string Change(int lvl)
    {
        // Splits the encoded level into thousands and remainder; for example 2045 gives 2 and 45
        // with key 110215, and 45 gives 0, so key 110216 is used with 45.
        int level = lvl / 1000;
        int sun = lvl%1000;
        if (level > 0)
        {
            return string.Format(LanUtil.getValue(110215),level,sun);
        }
        else
        {
            return string.Format(LanUtil.getValue(110216), sun);
        }
    }

	public void showWindow(Hashtable data){
		show();
		// Unboxing casts: "type" and "lvl" must be boxed ints and "id" a boxed long, or the cast
		// throws.
		type = (int)data["type"];
		id = (long)data["id"];
		title = (string)data["name"];
	    int lvl = (int) data["lvl"];
	    // The text key is chosen by type (106130 + type); the level text and the "fighting" value
	    // fill the template.
	    txt = string.Format(LanUtil.getValue(106130 + type), Change(lvl), data["fighting"]);

		// The labels may not exist yet if OnStart has not run; in that case the stored title and
		// txt are used when they are built.
		if (lblTitle != null) lblTitle.text = title;
		if (lblContent != null) {
			lblContent.text = txt;
		}
	}

	private void onBtnClick(GameObject go){
		Hashtable data = new Hashtable ();
		// Sends the button name, "0" or "1", as a string, which shows which button was pressed.
		data ["type"] = go.name;
		data ["id"] = id;
		// Type 0 sends an invite notification; any other type sends an application.
		AppFacade.getInstance ().SendNotification (type == 0 ? "sInviteToTeam" : "sApplyToTeam", data);
		destroy ();
	}
	public override void destroy () {
		instance = null;
		base.destroy ();
	}
	public static TeamAlert getInstance(){
		if (instance == null) {
			GameObject go = new GameObject();
			instance = go.AddComponent<TeamAlert>();
			go.name = "myAlert";
		}
		return instance;
	}

}
