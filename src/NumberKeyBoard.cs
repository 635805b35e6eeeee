/*
 * Holds a typed number as a comma-grouped string and, on confirm, writes its bare digits into an
 * outside label. Start moves the input window under the pop-up anchor and wires the thirteen
 * buttons to numberClick, deleteHandler, sureHandler and closeHandler. setLocation shows and
 * places the window, and confirm or close hide it again. Inputstr and charNum are kept in step:
 * charNum counts the digits in the current group, which tells numberClick and deleteHandler when
 * to add or drop a comma. getInstance hands out one lazily created shared instance.
 */
using UnityEngine;

public class NumberKeyBoard : MonoBehaviour
{
	public delegate void ConfirmHandle();
	private static NumberKeyBoard instance;
	public GameObject thisSelf;
	public GameObject btn0;
	public GameObject btn1;
	public GameObject btn2;
	public GameObject btn3;
	public GameObject btn4;
	public GameObject btn5;
	public GameObject btn6;
	public GameObject btn7;
	public GameObject btn8;
	public GameObject btn9;
	public GameObject deleteBtn;
	public GameObject sureBtn;
	public GameObject closeBtn;
	private GameObject inputWindow;
	public UILabel showText;
	public UILabel outSideLabel;
	private int charNum = 0;
	private float _x = 0f;
	private float _y = 0f;
	private string Inputstr = string.Empty;
	public ConfirmHandle confirmHandle;

	/// <summary>
	/// Reparents the input window under Anchor/PopUp, takes that object's layer, and places the
	/// window at the position stored by any earlier setLocation call. Digit buttons must be named
	/// by their digit, since numberClick converts the name to a number.
	/// </summary>
	private void Start()
	{
		GameObject popUIWindow = GameObject.Find("Anchor/PopUp");
		this.inputWindow.transform.parent = popUIWindow.transform;
		this.inputWindow.layer = popUIWindow.layer;
		this.inputWindow.transform.localScale = Vector3.one;
		this.inputWindow.transform.localPosition = new Vector3(this._x, this._y, -100f);
		UIEventListener.Get(this.btn0).onClick=new UIEventListener.VoidDelegate(this.numberClick);
		UIEventListener.Get(this.btn1).onClick=new UIEventListener.VoidDelegate(this.numberClick);
		UIEventListener.Get(this.btn2).onClick=new UIEventListener.VoidDelegate(this.numberClick);
		UIEventListener.Get(this.btn3).onClick=new UIEventListener.VoidDelegate(this.numberClick);
		UIEventListener.Get(this.btn4).onClick=new UIEventListener.VoidDelegate(this.numberClick);
		UIEventListener.Get(this.btn5).onClick=new UIEventListener.VoidDelegate(this.numberClick);
		UIEventListener.Get(this.btn6).onClick=new UIEventListener.VoidDelegate(this.numberClick);
		UIEventListener.Get(this.btn7).onClick=new UIEventListener.VoidDelegate(this.numberClick);
		UIEventListener.Get(this.btn8).onClick=new UIEventListener.VoidDelegate(this.numberClick);
		UIEventListener.Get(this.btn9).onClick=new UIEventListener.VoidDelegate(this.numberClick);
		UIEventListener.Get(this.sureBtn).onClick=new UIEventListener.VoidDelegate(this.sureHandler);
		UIEventListener.Get(this.deleteBtn).onClick=new UIEventListener.VoidDelegate(this.deleteHandler);
		UIEventListener.Get(this.closeBtn).onClick=new UIEventListener.VoidDelegate(this.closeHandler);
	}

	/// <summary>
	/// The position is stored so that Start can use it later. If the window already exists, it is
	/// shown and moved at once.
	/// </summary>
	public void setLocation(float x, float y)
	{
		this._x = x;
		this._y = y;
		if (this.inputWindow != null)
		{
			this.inputWindow.SetActive(true);
			this.inputWindow.transform.localPosition = new Vector3(x, y, PopupUtil.lastGayZ());
		}
	}

	private void numberClick(GameObject go)
	{
		// The 12-character limit counts commas. After "123,456,789" (11 characters), one more
		// press adds a comma and a digit, making 13, so at most ten digits get in.
		if (this.Inputstr.Length >= 12)
		{
			return;
		}
		int digit = System.Convert.ToInt32(go.name);
		// A leading 0 is ignored, so the string never starts with zero.
		if (digit == 0 && this.Inputstr == string.Empty)
		{
			return;
		}
		// charNum counts the digits in the current group, and the fourth digit starts a new group
		// after a comma. Groups are counted from the first digit typed, so typing 1234 shows
		// "123,4".
		this.charNum++;
		if (this.charNum == 4)
		{
			this.Inputstr += ",";
			this.charNum = 1;
		}
		this.Inputstr += go.name;
		this.showText.text = this.Inputstr;
	}

	public void setNum(int num)
	{
		// The number is written without separators.
		this.Inputstr = num.ToString();
		this.showText.text = this.Inputstr;
	}

	private void deleteHandler(GameObject go)
	{
		// Deleting the only digit shows "0" but leaves Inputstr empty, so a confirm afterwards
		// writes an empty string to the outside label.
		if (this.Inputstr.Length == 1 || this.Inputstr == string.Empty)
		{
			this.showText.text = "0";
			this.Inputstr = string.Empty;
			this.charNum = 0;
			return;
		}
		// If removing the digit exposes a comma, the comma goes too and charNum becomes 3, because
		// the group before it is full. For example, "123,4" becomes "123", and the next digit adds
		// a comma again.
		this.Inputstr = this.Inputstr.Remove(this.Inputstr.Length - 1);
		if (this.Inputstr.Substring(this.Inputstr.Length - 1) == ",")
		{
			this.Inputstr = this.Inputstr.Remove(this.Inputstr.Length - 1);
			this.charNum = 3;
			this.showText.text = this.Inputstr;
			return;
		}
		this.charNum--;
		this.showText.text = this.Inputstr;
	}

	private void sureHandler(GameObject go)
	{
		string text = string.Empty;
		// Separators are stripped. The callback runs only when an outside label is set, and the
		// window is hidden either way. Inputstr is kept, so the next showing starts from this
		// entry.
		text = this.Inputstr.Replace(",", string.Empty);
		if (this.outSideLabel != null)
		{
			this.outSideLabel.text = text;
			if (this.confirmHandle != null)
			{
				this.confirmHandle();
			}
		}
		this.inputWindow.SetActive(false);
	}

	private void closeHandler(GameObject go)
	{
		this.inputWindow.SetActive(false);
	}

	public static NumberKeyBoard getInstance()
	{
		// Creates the shared keyboard on a new GameObject the first time it is requested.
		if (NumberKeyBoard.instance == null)
		{
			GameObject keyBoardObject = new GameObject();
			NumberKeyBoard.instance = keyBoardObject.AddComponent<NumberKeyBoard>();
			keyBoardObject.name = "NumberKeyBoard";
		}
		return NumberKeyBoard.instance;
	}
}
