// The project's own cell of the server list: a server's name and state; a click selects the server.
using System.Collections.Generic;
using UnityEngine;
using AssemblyCSharp;

public class ServerLIstCell : ListCell
{
	private UISprite bg;
	private UILabel lblName;
	private UILabel lblState;
	private bool _showBg0;

	/// <summary>
	/// The lighter background of every other row.
	/// </summary>
	public bool showBg0 {
		get { return _showBg0; }
		set {
			_showBg0 = value;
			if (bg != null)
				bg.spriteName = value ? "server_bg0" : "server_bg1";
		}
	}

	protected override void createChildren ()
	{
		bg = UICreate.createUISprite (gameObject, "server_bg1", 140, -38, onSelect, Loginregister.atlas);
		bg.SetDimensions (285, 72);
		bg.depth = -1;
		lblName = UICreate.createNormalLabel (gameObject, "", 20, -38, 160, 30, 22);
		lblName.name = "lblName";
		lblState = UICreate.createNormalLabel (gameObject, "", 190, -38, 80, 30, 20);
		lblState.name = "lblState";
	}

	/// <summary>
	/// A server of the server list: its name, status and load.
	/// </summary>
	protected override void setData (object obj)
	{
		lblName.text = JsonUtil.getString (obj, "name");
		lblState.text = getState ();
	}

	/// <summary>
	/// The state's text from the list 107486 (maintenance, coming, new, smooth, recommended, busy,
	/// normal): status -1 is maintenance, 0 coming; an open server is busy when it is full,
	/// smooth otherwise.
	/// </summary>
	public string getState ()
	{
		if (data == null)
			return "";
		string[] states = Lang.getValue ("107486").Split (',');
		int status = JsonUtil.getInt (data, "status");
		if (status == -1)
			return states [0];
		if (status == 0)
			return states [1];
		int maxUser = JsonUtil.getInt (data, "max_online");
		if (maxUser != 0 && JsonUtil.getInt (data, "online") >= maxUser)
			return states [5];
		return states [3];
	}

	private void onSelect (GameObject g)
	{
		ServerList.selectCell.setValue (data);
		gameObject.SendMessageUpwards ("onBack", g, SendMessageOptions.DontRequireReceiver);
	}
}
