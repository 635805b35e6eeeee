using System;
using UnityEngine;

using AssemblyCSharp;
public class CreateRolePanel : Popup
{
	private static CreateRolePanel instance;
	private UISprite transparentBg;
	private UIAtlasSimpleBg createRoleBG;
	private UISprite randomNameBtn;
	private UISprite nameBG;
	private UIInput nameInput;
	private string roleName;
	private int gender;
	/// <summary>
	/// Builds the naming dialog and right away asks for a random name, which comes back through
	/// SetRoleName.
	/// </summary>
	private void Start()
	{
		base.transform.localPosition = new Vector3(0f, 50f, 0f);
		base.transform.localScale = Vector3.one;
		this.createRoleBG = UICreate.createUIAtlasSimpleBg(base.gameObject, UrlManager.ModuleAtlasPath("taskTrackingAtlas", "createRoleBG", "uiatlas"), 0f, 0f, 489, 388, 0f);
		this.nameBG = UICreate.createUISprite(base.gameObject, "select_role_bg", 0f, -210f, null, null);
		this.randomNameBtn = UICreate.createUISprite(base.gameObject, "random_bg1", 170f, -210f, new UIEventListener.VoidDelegate(this.OnClick), null);
		UIButton uIButton = this.randomNameBtn.gameObject.AddComponent<UIButton>();
		uIButton.hoverSprite = "random_bg2";
		this.randomNameBtn.name = "RandoomButton";
		this.randomNameBtn.depth = MainWinUtil.getMainPanelNextDepth();
		GameObject gameObject = UICreate.createGameObject(base.gameObject, 0f, -280f, 0f);
		gameObject.name = "Button";
		UISprite uISprite = UICreate.createUISprite(gameObject, "ConfirmButton", 0f, 0f, new UIEventListener.VoidDelegate(this.OnClick), null);
		uISprite.name = "ConfirmButton";
		uISprite.depth = 1;
		uISprite.gameObject.AddComponent<UIButtonColor>();
		UILabel uILabel = UICreate.createLabel(gameObject, LanUtil.getValue("22"), 0, 0, 100, 30, 20);
		uILabel.pivot = UIWidget.Pivot.Center;
		uILabel.transform.localPosition = Vector3.zero;
		uILabel.depth = 2;
		int num = 200;
		int num2 = 30;
		this.nameInput = UICreate.create<UIInput>(base.gameObject, -70f, -210f, 0f);
		this.nameInput.name = "roleNameInput";
		// Names are limited to 6 characters.
		this.nameInput.characterLimit = 6;
		UILabel uILabel2 = UICreate.create<UILabel>(this.nameInput.gameObject, 0f, 0f, 0f);
		uILabel2.name = "label";
		uILabel2.transform.localPosition = Vector3.one;
		uILabel2.maxLineCount = 1;
		this.nameInput.label = uILabel2;
		BoxCollider boxCollider = this.nameInput.gameObject.AddComponent<BoxCollider>();
		boxCollider.center = new Vector3(num / 2, 0f, 1f);
		boxCollider.size = new Vector3(num, num2, 1f);
		uILabel2.font = MyUISettings.font;
		uILabel2.pivot = UIWidget.Pivot.Left;
		uILabel2.SetDimensions(num, num2);
		uILabel2.transform.localPosition = Vector3.zero;
		uILabel2.transform.localScale = Vector3.one;
		uILabel2.transform.localEulerAngles = Vector3.zero;
		uILabel2.depth = MainWinUtil.getMainPanelNextDepth();
		this.gender = PlayerData.getInstance().data.gender;
		AppFacade.getInstance().SendNotification("sGetPlayerRandomName", null);
		this.nameInput.onValidate = new UIInput.OnValidate(this.OnRoleNameValidate);
	}
	/// <summary>
	/// Accepts only CJK unified ideographs U+4E00–U+9FA5, ASCII letters and digits. Returning '\0'
	/// rejects the typed character.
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
	public void OnClick(GameObject go)
	{
		string text = go.name;
		if (text != null)
		{
			bool flag;
			if (!(text == "RandoomButton"))
			{
				if (!(text == "ConfirmButton"))
				{
					return;
				}
				// Colour markup and spaces are stripped before the filter check. The cleaned name
				// is both what gets sent and what destroy stores.
				this.roleName = ChatUtil.filterColor(this.nameInput.label.text);
				this.roleName = this.roleName.Replace(" ", string.Empty);
				// A name is also rejected if it contains a backslash, even when the filter passes
				// it.
				flag = (!FilterText.GetInstance().IsInvalid(this.roleName, true, 0) && !this.roleName.Contains("\\"));
				if (!flag)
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
	public override void destroy()
	{
		// The nickname is set from the last confirmed name, while the display name uses the raw
		// label text, so the two can differ.
		PlayerData.getInstance().data.nickname = this.roleName;
		AppFacade.getInstance().SendNotification("refreshRoleData", null);
		GlobalVar.player.updateDisplayName(this.nameInput.label.text);
		if (this.transparentBg != null)
		{
			// Puts the shared background back to the 0.5 alpha it had before show() darkened it to
			// 0.8.
			this.transparentBg.color = new Color(0f, 0f, 0f, 0.5f);
		}
		base.destroy();
	}
	public override void show()
	{
		if (this.isShow)
		{
			return;
		}
		base.show();
		GameObject gameObject = GameObject.Find("transparentBg");
		if (gameObject != null)
		{
			this.transparentBg = gameObject.GetComponent<UISprite>();
			this.transparentBg.color = new Color(0f, 0f, 0f, 0.8f);
		}
	}
	public void SetRoleName(string roleName)
	{
		// A name the filter rejects is not shown. A new random name is requested instead, which
		// can repeat until one passes.
		if (FilterText.GetInstance().IsInvalid(roleName, true, 0))
		{
			AppFacade.getInstance().SendNotification("sGetPlayerRandomName", null);
		}
		else
		{
			this.nameInput.label.text = roleName;
		}
	}
	public static CreateRolePanel getInstance()
	{
		if (CreateRolePanel.instance == null)
		{
			GameObject gameObject = new GameObject();
			CreateRolePanel.instance = gameObject.AddComponent<CreateRolePanel>();
			gameObject.name = "CreateRolePanel";
		}
		return CreateRolePanel.instance;
	}
}
