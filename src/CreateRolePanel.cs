/*
 * Role-naming popup. Start builds the background, a name input, a random-name button and a confirm
 * button, then requests a random name. SetRoleName puts a returned name into the input, or
 * requests another if the filter rejects it. Confirm strips markup and spaces, checks the name,
 * and either sends "sChangeRoleName" or shows an alert. show darkens the shared transparentBg
 * sprite to 0.8 alpha, and destroy writes the name into the player data and sets the sprite to 0.5
 * alpha.
 */
using System;
using UnityEngine;

using AssemblyCSharp;
public class CreateRolePanel : Popup
{
	/// <summary>
	/// Set once by getInstance on a new GameObject.
	/// </summary>
	private static CreateRolePanel instance;
	private UISprite transparentBg;
	private UIAtlasSimpleBg createRoleBG;
	private UISprite randomNameBtn;
	private UISprite nameBG;
	private UIInput nameInput;
	private string roleName;
	private int gender;
	private void Start()
	{
		// SetRoleName and OnClick need nameInput, which exists only after Start has run.
		base.transform.localPosition = new Vector3(0f, 50f, 0f);
		base.transform.localScale = Vector3.one;
		this.createRoleBG = UICreate.createUIAtlasSimpleBg(base.gameObject, UrlManager.ModuleAtlasPath("taskTrackingAtlas", "createRoleBG", "uiatlas"), 0f, 0f, 489, 388, 0f);
		this.nameBG = UICreate.createUISprite(base.gameObject, "select_role_bg", 0f, -210f, null, null);
		this.randomNameBtn = UICreate.createUISprite(base.gameObject, "random_bg1", 170f, -210f, new UIEventListener.VoidDelegate(this.OnClick), null);
		UIButton randomButton = this.randomNameBtn.gameObject.AddComponent<UIButton>();
		randomButton.hoverSprite = "random_bg2";
		// OnClick dispatches on this exact name, spelled "RandoomButton".
		this.randomNameBtn.name = "RandoomButton";
		this.randomNameBtn.depth = MainWinUtil.getMainPanelNextDepth();
		GameObject buttonRoot = UICreate.createGameObject(base.gameObject, 0f, -280f, 0f);
		buttonRoot.name = "Button";
		UISprite confirmSprite = UICreate.createUISprite(buttonRoot, "ConfirmButton", 0f, 0f, new UIEventListener.VoidDelegate(this.OnClick), null);
		confirmSprite.name = "ConfirmButton";
		confirmSprite.depth = 1;
		confirmSprite.gameObject.AddComponent<UIButtonColor>();
		UILabel confirmLabel = UICreate.createLabel(buttonRoot, LanUtil.getValue("22"), 0, 0, 100, 30, 20);
		confirmLabel.pivot = UIWidget.Pivot.Center;
		confirmLabel.transform.localPosition = Vector3.zero;
		confirmLabel.depth = 2;
		// The input is 200 by 30. With the label pivoted on the left, centring the collider at x
		// 100 makes the clickable area run from 0 to 200.
		int inputWidth = 200;
		int inputHeight = 30;
		this.nameInput = UICreate.create<UIInput>(base.gameObject, -70f, -210f, 0f);
		this.nameInput.name = "roleNameInput";
		this.nameInput.characterLimit = 6;
		UILabel inputLabel = UICreate.create<UILabel>(this.nameInput.gameObject, 0f, 0f, 0f);
		inputLabel.name = "label";
		inputLabel.transform.localPosition = Vector3.one;
		inputLabel.maxLineCount = 1;
		this.nameInput.label = inputLabel;
		BoxCollider boxCollider = this.nameInput.gameObject.AddComponent<BoxCollider>();
		boxCollider.center = new Vector3(inputWidth / 2, 0f, 1f);
		boxCollider.size = new Vector3(inputWidth, inputHeight, 1f);
		inputLabel.font = MyUISettings.font;
		inputLabel.pivot = UIWidget.Pivot.Left;
		inputLabel.SetDimensions(inputWidth, inputHeight);
		inputLabel.transform.localPosition = Vector3.zero;
		inputLabel.transform.localScale = Vector3.one;
		inputLabel.transform.localEulerAngles = Vector3.zero;
		inputLabel.depth = MainWinUtil.getMainPanelNextDepth();
		this.gender = PlayerData.getInstance().data.gender;
		AppFacade.getInstance().SendNotification("sGetPlayerRandomName", null);
		// Only typed characters go through this check; a name set by SetRoleName is written to the
		// label directly.
		this.nameInput.onValidate = new UIInput.OnValidate(this.OnRoleNameValidate);
	}
	/// <summary>
	/// Keeps CJK ideographs U+4E00 to U+9FA5, ASCII letters and digits. Returning '\0' drops any
	/// other character, such as a space or '_'.
	/// </summary>
	private char OnRoleNameValidate(string text, int charIndex, char addedChar)
	{
		if (addedChar >= '\u4e00' && addedChar <= '\u9fa5')
		{
			return addedChar;
		}
		if (addedChar >= 'A' && addedChar <= 'Z')
		{
			return addedChar;
		}
		if (addedChar >= 'a' && addedChar <= 'z')
		{
			return addedChar;
		}
		if (addedChar >= '0' && addedChar <= '9')
		{
			return addedChar;
		}
		return '\0';
	}
	/// <summary>
	/// Dispatches on the clicked object's name; any other name does nothing.
	/// </summary>
	public void OnClick(GameObject go)
	{
		string buttonName = go.name;
		if (buttonName != null)
		{
			bool isNameValid;
			if (!(buttonName == "RandoomButton"))
			{
				if (!(buttonName == "ConfirmButton"))
				{
					return;
				}
				// Reads the label text at click time, then removes colour markup and every space,
				// so "a b" becomes "ab".
				this.roleName = ChatUtil.filterColor(this.nameInput.label.text);
				this.roleName = this.roleName.Replace(" ", string.Empty);
				// A name is accepted only when FilterText does not flag it and it contains no
				// backslash.
				isNameValid = (!FilterText.GetInstance().IsInvalid(this.roleName, true, 0) && !this.roleName.Contains("\\"));
				if (!isNameValid)
				{
					OperateAlert.getInstance().show(LanUtil.getValue(100686));
				}
				else
				{
					AppFacade.getInstance().SendNotification("sChangeRoleName", this.roleName);
				}
			}
			else
			{
				AppFacade.getInstance().SendNotification("sGetPlayerRandomName", null);
			}
		}
	}
	/// <summary>
	/// The nickname comes from roleName, which is set by the last Confirm press with spaces
	/// removed, while the displayed name takes the raw label text.
	/// </summary>
	public override void destroy()
	{
		PlayerData.getInstance().data.nickname = this.roleName;
		AppFacade.getInstance().SendNotification("refreshRoleData", null);
		GlobalVar.player.updateDisplayName(this.nameInput.label.text);
		if (this.transparentBg != null)
		{
			this.transparentBg.color = new Color(0f, 0f, 0f, 0.5f);
		}
		base.destroy();
	}
	/// <summary>
	/// Calls made while the popup is shown do nothing. The first call darkens the "transparentBg"
	/// sprite if an object with that name is found.
	/// </summary>
	public override void show()
	{
		if (this.isShow)
		{
			return;
		}
		base.show();
		GameObject bgObject = GameObject.Find("transparentBg");
		if (bgObject != null)
		{
			this.transparentBg = bgObject.GetComponent<UISprite>();
			this.transparentBg.color = new Color(0f, 0f, 0f, 0.8f);
		}
	}
	/// <summary>
	/// A rejected name triggers another random-name request instead of being shown, which can
	/// repeat until an accepted name arrives.
	/// </summary>
	public void SetRoleName(string roleName)
	{
		if (FilterText.GetInstance().IsInvalid(roleName, true, 0))
		{
			AppFacade.getInstance().SendNotification("sGetPlayerRandomName", null);
		}
		else
		{
			this.nameInput.label.text = roleName;
		}
	}
	/// <summary>
	/// Creates the panel on a new GameObject on the first call; Start builds its UI later.
	/// </summary>
	public static CreateRolePanel getInstance()
	{
		if (CreateRolePanel.instance == null)
		{
			GameObject go = new GameObject();
			CreateRolePanel.instance = go.AddComponent<CreateRolePanel>();
			go.name = "CreateRolePanel";
		}
		return CreateRolePanel.instance;
	}
}
