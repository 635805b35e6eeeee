/*
 * Reward tip window that shows a tip text and one prop cell. Its button opens the shop module and
 * closes the window. showWindow stores the item id and tip text and fills them into the widgets
 * 0.1 seconds later through SetData. The delay lets OnStart create the label and the cell first.
 * The static TIP string only sets the label's starting text.
 */
using UnityEngine;
using AssemblyCSharp;

public class NewBieTips : Window {

	//标题图片
	private UISprite titlebg ;
	//标题
	private UILabel m_label;

	private UISprite all_bg;
	private UISprite all_bg1;

	private Button m_button;
	//文字
	private UILabel m_tips_text;
	//奇遇奖励格子
	protected ToolImage award;


    public static string ID = "";

	// 提示
	public static string TIP = "";

	//自己
	private static NewBieTips m_instance;

	private string id;
	private string tip;

	protected override void OnStart ()
	{
		InitUI ();
	}

	private void InitUI()
	{
		//长宽
		setSize (440, 270);
		//标题图片
		titlebg = UICreate.createUISprite (this.gameObject, "titleBg7", 0, 0);
		titlebg.SetDimensions(368,30);
		titlebg.transform.localPosition = new Vector3(220, -36, 0);
		//背景图片
		setBGStyle("defaultBaseboard0");
		
		//标题
		m_label = UICreate.createLabel(this.gameObject,LanUtil.getValue(110345),134,-35,100,30,20);
		m_label.fontSize=28;
		m_label.effectStyle = UILabel.Effect.None;
		//提示
		m_tips_text = UICreate.createLabel (gameObject, TIP, 33, -168, 100, 30, 20);
		m_tips_text.fontSize = 24;
		m_tips_text.effectStyle = UILabel.Effect.None; ;
		//奇遇奖励格子
		award = UICreate.create<ToolImage> (this.gameObject);
		award.cellType = CellType.Cell_Prop;
		award.setSize (PackUtil.packImageWidth, PackUtil.packImageHeight);
		award.setLocation (220, -102, 0);

		// Both frames share the same centre at (220, -125), giving a 400x150 outer board with a
		// 380x134 inset.
		all_bg = UICreate.createUISprite (this.gameObject, "defaultBaseboard10", 0, 0);
		all_bg.SetDimensions(400,150);
		
		all_bg.transform.localPosition = new Vector3(220,-125, 0);

		all_bg1 = UICreate.createUISprite (this.gameObject, "defaultBaseboard6", 0, 0);
		all_bg1.SetDimensions(380,134);
		all_bg1.transform.localPosition = new Vector3(220,-125, 0);

		//GO按钮
		m_button = UICreate.createButton (this.gameObject, LanUtil.getValue(110346), 220, -228, 125, 60, 24);
		m_button.setSize (105, 56);
		m_button.onClick = Click;
		m_button.effectStyle (UILabel.Effect.None, new Color (0f, 0f, 0f));
		}

	private void Click(GameObject go)
	{
		AppFacade.getInstance ().SendNotification("menuOpen",new ModuleParam("shop",0,ModuleParam.ACTION_AUTO));
		destroy ();
	}
	public void showWindow(string _id,string _tip)
	{
		base.show ();
		id = _id;
		tip = _tip;
		// The delayed call is looked up by name, so renaming SetData would leave the label and
		// cell empty.
		Invoke ("SetData",0.1f);
	}
	private void SetData()
	{
		FontConfig.changeNumLabel (m_tips_text,tip,20);
		ToolVO vo = new ToolVO ();
		// The item shown in the cell comes from PackVo for the stored id and replaces the empty
		// ToolVO created just above.
		vo = MoreUtil.PackVo (id);
		award.Value = vo;
	}


	public override void destroy ()
	{
		base.destroy ();
	}

	/// <summary>
	/// Creates the window on a new bare GameObject on first access and returns the same component
	/// after that.
	/// </summary>
	public static NewBieTips Instance
	{
		get
		{
			if(m_instance == null)
			{
				GameObject go = new GameObject();
				m_instance = go.AddComponent<NewBieTips>();
			}
			return m_instance;
		}
	}
}
