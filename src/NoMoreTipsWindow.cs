/*
 * Shows one confirm popup at a time. showPopup creates the window on first use, loads the caller's
 * key, text, callbacks and the current boxShow into it, and refreshes it. The widgets are built
 * only in OnStart, so refresh does nothing until then, and OnStart calls it again to apply the
 * stored values. OK and Cancel each read their callback, destroy the window and only then call
 * back; destroy resets boxShow and clears the instance.
 */
using System.Collections.Generic;
using UnityEngine;
using AssemblyCSharp;

/// <summary>
/// Confirm popup with a "do not remind again" box. A tick on the box when OK is pressed puts the
/// popup's key into tipsDic2 with true, so callers skip the popup next time.
/// </summary>
public class NoMoreTipsWindow : Window
{
	public delegate void OKCallback();

	/// <summary>Key → the box was ticked when OK was pressed; kept for the whole session.</summary>
	public static Dictionary<string, bool> tipsDic2 = new Dictionary<string, bool>();
	/// <summary>Whether the next popup shows the box; set by the caller before showPopup.</summary>
	public static bool boxShow = true;

	/// <summary>
	/// The popup on screen, if any. showPopup reuses it, so a second call before the first popup
	/// closes replaces the first one's key, text and callbacks.
	/// </summary>
	private static NoMoreTipsWindow instance;

	private string key = "";
	private string contentText = "";
	private string title = "";
	private string okText = null;
	private bool showBox = true;
	private OKCallback okCallback;
	private OKCallback cancelCallback;

	private UILabel contentLabel;
	private UILabel titleLabel;
	private Button okBtn;
	private Button cancelBtn;
	private CheckBox noMoreBox;

	public static void showPopup(string key, string content, OKCallback ok, OKCallback cancel = null, string okText = null, string title = "")
	{
		// destroy nulls this, so a null instance means no popup is open and a new GameObject
		// carrying this component is made.
		if (instance == null)
		{
			GameObject go = new GameObject();
			instance = go.AddComponent<NoMoreTipsWindow>();
			go.name = "NoMoreTipsWindow";
		}
		instance.key = key;
		instance.contentText = content;
		instance.okCallback = ok;
		instance.cancelCallback = cancel;
		instance.okText = okText;
		instance.title = title == null ? "" : title;
		// The static boxShow is copied into this popup, and destroy sets it back to true, so a
		// caller's false lasts for one popup only.
		instance.showBox = boxShow;
		instance.w = 400;
		instance.h = 250;
		instance.show();
		// If the widgets are not built yet, refresh returns at once, and the refresh at the end of
		// OnStart applies these values instead.
		instance.refresh();
	}

	protected override void OnStart()
	{
		setSize(w, h);
		setBGStyle("defaultBaseboard0");

		titleLabel = UICreate.createLabel(content, "", 0, 0, 100, 30, 20);
		titleLabel.name = "titleLabel";
		titleLabel.fontSize = 26;
		titleLabel.pivot = UIWidget.Pivot.Center;
		titleLabel.color = new Color32(58, 38, 11, 255);
		titleLabel.transform.localPosition = new Vector3(w / 2, 2, 0);

		contentLabel = UICreate.createLabel(content, "", 0, 0, 100, 30, 20);
		contentLabel.name = "contentLabel";
		contentLabel.pivot = UIWidget.Pivot.Center;
		contentLabel.color = new Color32(58, 38, 11, 255);
		contentLabel.multiLine = true;
		contentLabel.overflowMethod = UILabel.Overflow.ShrinkContent;
		contentLabel.SetDimensions(w - 60, 100);
		contentLabel.transform.localPosition = new Vector3(w / 2, -45, 0);

		noMoreBox = UICreate.createCheckBox(content, "", 40, -110);
		noMoreBox.name = "noMoreBox";

		okBtn = UICreate.createButton(content, MyAlert.OK_STR, 0, 0, 125, 60, 24);
		okBtn.name = "okBtn";
		// The buttons sit at a quarter and three quarters of the width, 100 above the bottom edge:
		// with w = 400 and h = 250 that is x 100 and 300, y -150.
		okBtn.setLocation(w / 4, 100 - h, -10);
		okBtn.onClick = onOk;

		cancelBtn = UICreate.createButton(content, MyAlert.CANCEL_STR, 0, 0, 125, 60, 24);
		cancelBtn.name = "cancelBtn";
		cancelBtn.setLocation(w * 3 / 4, 100 - h, -10);
		cancelBtn.onClick = onCancel;

		refresh();
	}

	protected override void OnLaterStart()
	{
		base.OnLaterStart();
		updateReaderQ(3460);
		setParentDepth(PopupUtil.getNewDepth());
		setCloseBtnDepth(getParentDepth() + 5);
	}

	private void refresh()
	{
		// cancelBtn is the last widget OnStart creates, so a null one means the labels and box may
		// not exist yet either.
		if (cancelBtn == null)
			return;
		titleLabel.text = title;
		contentLabel.text = contentText;
		okBtn.setText(string.IsNullOrEmpty(okText) ? MyAlert.OK_STR : okText);
		// The box starts unticked on every showing, even when the key is already in tipsDic2.
		noMoreBox.Selected = false;
		noMoreBox.gameObject.SetActive(showBox);
	}

	private void onOk(GameObject go)
	{
		// A tick counts only when the box was shown; Cancel never records the key.
		if (showBox && noMoreBox.Selected)
			tipsDic2[key] = true;
		// The callback is read before destroy nulls it and the instance, and it runs after
		// destroy, so a callback that calls showPopup gets a fresh window.
		OKCallback callback = okCallback;
		destroy();
		if (callback != null)
			callback();
	}

	private void onCancel(GameObject go)
	{
		OKCallback callback = cancelCallback;
		destroy();
		if (callback != null)
			callback();
	}

	public override void destroy()
	{
		okCallback = null;
		cancelCallback = null;
		boxShow = true;
		base.destroy();
		instance = null;
	}
}
