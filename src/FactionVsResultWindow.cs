/*
 * Shows a match result with up to three team names around a PK graphic, a promotion badge and a
 * status line. FactionVsResultMediator calls setResult with status codes and setData once for each
 * team. The team labels fill one at a time in arrival order. The stored result decides whether the
 * badge shows, but that is checked only when setData runs.
 */
using UnityEngine;
using PureMVC.Patterns;
using PureMVC.Interfaces;
using Proto;
using AssemblyCSharp;

public class FactionVsResultWindow : Window {

	private UILabel lblTeamName1;
	private UILabel lblTeamName2;
	private UILabel lblTeamName3;
	private UIAtlasSimpleBg promotionImg;
	private UILabel lblState;
	private FactionVsResultMediator mediator;


	/// <summary>
	/// Starts at 0, so until setResult is called, setData treats the match as won and shows the
	/// badge.
	/// </summary>
	private int result;
	protected override void OnStart ()
	{
		initUI ();
		mediator = new FactionVsResultMediator (this);
		AppFacade.getInstance().RegisterMediator(mediator);
	}
	private void initUI()
	{
		setSize (524, 325);
		setBGStyle ("defaultBaseboard0");
		UICreate.createUISprite (content, "defaultBaseboard10", 262, -130, null, null).SetDimensions (482, 248);

		UICreate.createUIAtlasSimpleBg(content, UrlManager.ModuleAtlasPath("factionVS", "PK", "uiatlas"), 262, -95, 1, 1).depth=1;
		
		UICreate.createUIAtlasSimpleBg(content, UrlManager.ModuleAtlasPath("factionVS", "title_bg", "uiatlas"), 269, 16, 1, 1).SetDimensions(280, 32);
		UICreate.createNormalLabel (content, "比赛结果", 220, 27, 164, 30, 25);

		promotionImg = UICreate.createUIAtlasSimpleBg (content, UrlManager.ModuleAtlasPath ("factionVS", "promotion", "uiatlas"), 57, -44, 1, 1);
		promotionImg.depth = 3;
		promotionImg.gameObject.SetActive (false);

		UIAtlasSimpleBg obj = UICreate.createUIAtlasSimpleBg(content, UrlManager.ModuleAtlasPath("factionVS", "name_bg", "uiatlas"), 414, -41, 1, 1);
		obj.depth = 1;
		obj.setSize (164, 46);
		lblTeamName2 = UICreate.createNormalLabel(obj.gameObject,"", 0, 0, obj.w, 30, 20);
		lblTeamName2.depth = 2;
		lblTeamName2.pivot = UIWidget.Pivot.Center;
		lblTeamName2.transform.localPosition = new Vector3 (0, 0, 0);

		obj = UICreate.createUIAtlasSimpleBg(content, UrlManager.ModuleAtlasPath("factionVS", "name_bg", "uiatlas"), 110, -41, 1, 1);
		obj.depth = 1;
		obj.setSize (164, 46);
		lblTeamName1 = UICreate.createNormalLabel(obj.gameObject,"", 0, 0, obj.w, 30, 20);
		lblTeamName1.depth = 2;
		lblTeamName1.pivot = UIWidget.Pivot.Center;
		lblTeamName1.transform.localPosition = new Vector3 (0, 0, 0);

		obj = UICreate.createUIAtlasSimpleBg(content, UrlManager.ModuleAtlasPath("factionVS", "name_bg", "uiatlas"), 260, -192, 1, 1);
		obj.depth = 1;
		obj.setSize (164, 46);
		lblTeamName3 = UICreate.createNormalLabel(obj.gameObject,"", 0, 0, obj.w, 30, 20);
		lblTeamName3.depth = 2;
		lblTeamName3.pivot = UIWidget.Pivot.Center;
		lblTeamName3.transform.localPosition = new Vector3 (0, 0, 0);

		UIAtlasSimpleBg line = UICreate.createUIAtlasSimpleBg (content, UrlManager.ModuleAtlasPath ("factionVS", "line", "uiatlas"), 260, -220, 1, 1);
		line.SetDimensions (460, 2);
		line.depth = 1;

		//message

		lblState = UICreate.createNormalLabel (content, "", 230, -227, obj.w, 30, 20);
	}

	/// <summary>
	/// Each call fills the first empty team label, in order 1, 2, 3. Label 1 takes any item. Labels
	/// 2 and 3 skip items whose id is 0. Once all three are filled, further items change only the
	/// badge visibility.
	/// </summary>
	public void setData(Proto.PTLeagueItem data)
	{
		//防止数据发的不对
		if (lblTeamName1.text == "") 
			setLabel (lblTeamName1, data);
		else if (lblTeamName2.text == "" && data.id != 0)
			setLabel (lblTeamName2, data);
		else if (lblTeamName3.text == "" && data.id != 0)
			setLabel (lblTeamName3, data);
		//result = 0 表示自己这边胜利  所以 对方显示晋级
		promotionImg.gameObject.SetActive (result == 0);
	}
	/// <summary>
	/// Sets the label.
	/// </summary>
	/// <param name="lbl">Lbl.</param>
	/// <param name="data">Data.</param>
	private void setLabel(UILabel lbl,PTLeagueItem data)
	{
		// A team from another server is shown with its server prefix. For example, prev "s3" and
		// name "Wolves" give "s3_Wolves". A team from the local server shows just its name.
		if (data.server_id != FactionVSData.serverId)
			lbl.text = data.prev + "_" + data.name;
		else
			lbl.text = data.name;
	}
	/// <summary>
	/// Sets the result.
	/// </summary>
	/// <param name="result">Result.</param>
	public void setResult(int result)
	{
		// The result is stored before the text check, so values other than 1 and 2 still reach the
		// badge logic on the next setData, but they leave the status text unchanged.
		this.result = result;
		if (result == 1) {
			lblState.text = "[2a8911]比赛未开始[-]";
		}if (result == 2) {
			lblState.text = "[2a8911]比赛中....[-]";
		}
	}

	public override void destroy ()
	{
		base.destroy ();
		AppFacade.getInstance().RemoveMediator("FactionVsResultMediator");
	}
}
