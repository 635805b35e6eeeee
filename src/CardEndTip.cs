/*
 * A singleton tip window that shows the player's nickname, a card image picked by type, and a
 * button that opens the pay window. getInstance creates a GameObject carrying the component on
 * first use. showWindow shows the window and then stores type. initUI runs from OnStart and reads
 * type to choose the image, so the image follows the value type holds when OnStart runs. destroy
 * cleans the atlas background before the base destroy.
 */
using UnityEngine;
using AssemblyCSharp;


public class CardEndTip : Window
{
	public static CardEndTip instance;
	int type;//限购类别 0 特殊 1 至尊
    /// <summary>
    /// Indexed by type. Values other than 0 or 1 throw IndexOutOfRangeException in initUI.
    /// </summary>
    private string[] cardName = new string[] { "special_card", "extreme_card" };
	private Button pay;
	
	private UISprite bb;
	private SimpleBg women;
	private UIAtlasSimpleBg typeword;
	private UILabel lblName;
	private UILabel lblContent;
	private UILabel lblTips;
	
	protected override void OnStart()
	{
		setBGStyle("defaultBaseboard0");
		initUI();
        z = -700;
        updateReaderQ(3410);
	}
	
	private void initUI()
	{
        setSize(528, 251);
		
		pay = UICreate.createButton(gameObject, LanUtil.getValue(102520), 363, -187, 125, 60);
		pay.setSize(125, 58);
		pay.setDepth(2);
        // The click opens PayWindow through a "menuOpen" notification with ACTION_AUTO.
        pay.onClick = (go) =>
        {
            AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("PayWindow", 0, ModuleParam.ACTION_AUTO, null));
        };
		
		bb = UICreate.createUISprite(gameObject, "defaultBaseboard10", 264, -119);

        bb.SetDimensions(476, 200);
        bb.depth = 1;
        women = UICreate.createSimpleBg(gameObject, UrlManager.GetImagesPath("revival/bg1.png"), 128, -90, 0, 0);
		women.depth = 2;
		typeword = UICreate.createUIAtlasSimpleBg(this.gameObject, UrlManager.ModuleAtlasPath("fund", cardName[type], "uiatlas"), 368, -72, 1, 1, 0);
		typeword.depth = 2;
		// The nickname is wrapped in NGUI colour markup, [ffbb00] ... [-], so only the name is
		// coloured.
		lblName = UICreate.createYellowLabel1(this.gameObject, LanUtil.getValue(102521) + "[ffbb00]" + PlayerData.getInstance().data.nickname + "[-]", 154, -41);
		lblName.effectStyle = UILabel.Effect.None;
		lblName.depth = 2;
		lblContent = UICreate.createYellowLabel1(this.gameObject, LanUtil.getValue(102522), 0, 0);
		lblContent.pivot = UIWidget.Pivot.TopLeft;
		lblContent.transform.localPosition = new Vector3 (220, -40);
		// ClampContent cuts the text to the 275 x 138 box set just below.
		lblContent.overflowMethod = UILabel.Overflow.ClampContent;
		lblContent.SetDimensions(275, 138);
		lblContent.spacingY = 4;
		lblContent.effectStyle = UILabel.Effect.None;
		lblContent.depth = 2;
		lblTips = UICreate.createLabel(this.gameObject, LanUtil.getValue(102523), 20, -230);
        lblTips.fontSize = 18;
        lblTips.effectStyle = UILabel.Effect.None;
        lblTips.depth = 1;
	}
	
	public void showWindow(int type)
	{
			show();
			this.type = type;
	}

    /// <summary>
    /// typeword is cleaned and cleared. women is only cleared before the base destroy runs.
    /// </summary>
    public override void destroy()
    {
        if (women != null)
        {
            women = null;
        }
        if (typeword != null)
        {
            typeword.Clean();
            typeword = null;
        }
        base.destroy();
    }


    /// <summary>
    /// Lazily creates the GameObject and component. Later calls return the same instance while it
    /// is non-null.
    /// </summary>
    public static CardEndTip getInstance()
    {
        if (instance == null)
        {
            GameObject go = new GameObject();
            instance = go.AddComponent<CardEndTip>();
            go.name = "CardEndTip";
        }
        return instance;
    }
}
