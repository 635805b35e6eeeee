using System.Collections;
using UnityEngine;
using AssemblyCSharp;

/// <summary>
/// The fashion window: the FashionPanel with the avatar, the tabs of clothes, weapons and titles,
/// and the fashion level. FashionMediator hands each reply to the panel through this window.
/// </summary>
public class FashionWindow : Window
{
	private FashionPanel panel;
	private FashionMediator mediator;

	protected override void OnStart()
	{
		setSize(978, 510);
		gameObject.name = "fashion";
		FashionUtil.depth = getParentDepth() + 1;

		GameObject go = new GameObject();
		go.name = "fashionPanel";
		go.layer = content.layer;
		go.transform.parent = content.transform;
		go.transform.localPosition = Vector3.zero;
		go.transform.localScale = Vector3.one;
		panel = go.AddComponent<FashionPanel>();

		mediator = new FashionMediator(this);
		AppFacade.getInstance().RegisterMediator(mediator);
	}

	public void updateFashionLevel(object body)
	{
		Proto.Proto81400606 msg = body as Proto.Proto81400606;
		if (msg != null)
			panel.updataeFashionLevel(msg);
	}

	public void showSelectedFashion(ToolVO vo)
	{
		panel.showSelectedFashion(vo);
	}

	public void returnFashionInfo(Hashtable table)
	{
		panel.setListData(table);
	}

	public void rUpdateItem(string id)
	{
		panel.rUpdateItem(id);
	}

	public void reFreshBodyFashion(int btnText)
	{
		panel.refreshBodyFashion(btnText);
	}

	/// <summary>The title list comes as a table of type 22, which the panel gives its title tab.</summary>
	public void refreshTitleList(Hashtable table)
	{
		panel.setListData(table);
	}

	public void setCurrentTitle(TitleVo vo)
	{
		panel.setCurrentTitle(vo);
	}

	public void setCurrentTitleImage(TitleVo vo)
	{
		panel.setCurrentTitleImage(vo);
	}

	public void updateTitleProp(string str)
	{
		panel.updateTitleProp(str);
	}

	/// <summary>Draws the window's background with the sprite named.</summary>
	public void showPanelBg(string name)
	{
		setBGStyle(name);
	}

	public void setSelectFashionVo(ToolVO vo)
	{
		panel.setCurrentFashionVo(vo);
	}

	public void disableProPanel(bool disable)
	{
		panel.disableProPanel(disable);
	}

	public override void destroy()
	{
		if (panel != null)
		{
			panel.dispose();
			panel = null;
		}
		base.destroy();
		AppFacade.getInstance().RemoveMediator(mediator.MediatorName);
	}
}
