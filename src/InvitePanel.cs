/*
 * Pop-up tab where the player types another player's name and sends an invite. The input starts
 * with a padded prompt, and a character filter is attached one second after setup. The invite
 * button strips spaces and rejects empty names, the bare prompt and filtered names before posting
 * the name through AppFacade. init and dispose do nothing, and isCreated always returns true.
 */
using AssemblyCSharp;
using UnityEngine;

public class InvitePanel : MonoBehaviour, ITabbed  {
    private TextInput nameInput;
    private Button btnSure;
  void Start()
  {
    this.transform.localScale = Vector3.one;
    this.gameObject.AddComponent<UIPanel>().depth = PopupUtil.z;
    InitUI();
  }

  private void InitUI()
  {
    UISprite heroSprite = UICreate.createUISprite(this.gameObject, "defaultBaseboard6", 318f, -168f, null, null);
    heroSprite.depth = -1;
    heroSprite.SetDimensions(635, 310);

    nameInput = UICreate.createInput(this.gameObject, 217, -114, 205, 30);
    // changeName strips the leading spaces again, so they only pad the prompt on screen.
    nameInput.setText("        "+LanUtil.getValue("请输入玩家名"));
    nameInput.maxLines = 1;
    nameInput.maxBytes = 12;

    btnSure = UICreate.createButton(this.gameObject, LanUtil.getValue("邀 请"), (int)315f, (int)-212f, 123, 57, 24);
    btnSure.onClick = new UIEventListener.VoidDelegate(changeName);

    // The input has no onValidate filter until delay runs one second later.
    Invoke("delay", 1);
  }

  void delay()
  {
    nameInput.GetComponent<UIInput>().onValidate = OnRoleNameValidate;
  }

  /// <summary>
  /// Keeps CJK ideographs in 0x4E00–0x9FA5, ASCII letters and digits; returning char 0 makes
  /// UIInput drop the typed character, so spaces and punctuation are refused once the filter is
  /// attached.
  /// </summary>
  char OnRoleNameValidate(string text, int charIndex, char addedChar)
  {
    if (addedChar >= 0x4e00 && addedChar <= 0x9FA5)
      return addedChar;
    if (addedChar >= 'A' && addedChar <= 'Z')
      return addedChar;
    if (addedChar >= 'a' && addedChar <= 'z')
      return addedChar;
    if (addedChar >= '0' && addedChar <= '9')
      return addedChar;
    return (char)0;
  }

  private void changeName(GameObject go)
  {
    // Removing every space makes "Bob A" and "BobA" the same name; a field left at the prompt
    // shrinks to the bare prompt text and is rejected below.
    string s = nameInput.getText().Replace(" ", "");
    if (s.Length == 0 || s == LanUtil.getValue("请输入玩家名"))
    {
      OperateAlert.getInstance().show(LanUtil.getValue("请输入玩家名"));
      return;
    }

    if (FilterText.GetInstance().IsInvalid(s, true, 0) || s.Contains("\\"))
    {
      //出现非法字符
      OperateAlert.getInstance().show(Lang.getValue("100686"));
      return;
    }

    AppFacade.getInstance().SendNotification("sPeakInvite", s);

  }

  public void init()
  {
  }

  public void dispose()
  {
   
  }

  public bool isCreated()
  {
    return true;
  }

  public string getTitle()
  {
    return "邀请玩家";
  }

  public string getEnglishTitle()
  {
    return "";
  }
}
