using UnityEngine;
using AssemblyCSharp;

/// <summary>
/// Opens two windows side by side (a shop beside the bag view, the worn item beside the detail),
/// moving the left one left and the right one right; resetTween moves what is still open back to
/// the middle.
/// </summary>
public class ShowWin
{
	private static ShowWin instance;

	private const float MOVE_TIME = 0.2f;

	private string leftName;
	private string rightName;
	private int rightType;
	private ToolVO dressVo;
	private ItemDetailData detailData;

	public static ShowWin getInstance()
	{
		if (instance == null)
			instance = new ShowWin();
		return instance;
	}

	/// <summary>Opens both; type is the bag view's window type (5 shop, 11 mail ...).</summary>
	public void showCoexistWins(string leftName, string rightName, int type)
	{
		this.leftName = leftName;
		this.rightName = rightName;
		rightType = type;
		dressVo = null;
		detailData = null;
		openBoth();
	}

	/// <summary>Opens the compare window with the worn item and the detail window with the clicked one.</summary>
	public void showCoexistWins(string leftName, string rightName, ToolVO dressVo, ItemDetailData detailData)
	{
		this.leftName = leftName;
		this.rightName = rightName;
		rightType = -1;
		this.dressVo = dressVo;
		this.detailData = detailData;
		openBoth();
	}

	private void openBoth()
	{
		AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam(leftName, 0, ModuleParam.ACTION_OPEN));
		AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam(rightName, 0, ModuleParam.ACTION_OPEN));
		// The windows build themselves on their first frames, so their data and places follow a
		// few frames later.
		FrameTimerManager.getInstance("default").add(3, 1, arrange);
	}

	private void arrange()
	{
		Popup left = ModuleConfig.getInstance().getModule(leftName, false);
		Popup right = ModuleConfig.getInstance().getModule(rightName, false);

		if (dressVo != null && detailData != null)
		{
			CompareWindow compare = left as CompareWindow;
			if (compare != null)
				compare.setData(dressVo, detailData.vo);
			ItemDetailWindow detail = right as ItemDetailWindow;
			if (detail != null)
				detail.setData(detailData.type, detailData.vo);
		}
		else if (rightType >= 0)
		{
			PackViewWindow packView = right as PackViewWindow;
			if (packView != null)
				packView.setWindowType(rightType);
		}

		if (left != null && right != null)
		{
			moveTo(left, new Vector3(-right.w / 2f, 0, 0));
			moveTo(right, new Vector3(left.w / 2f, 0, 0));
		}
	}

	/// <summary>Moves the pair, or the one still open, back to the middle.</summary>
	public void resetTween()
	{
		if (leftName == null)
			return;
		Popup left = ModuleConfig.getInstance().getModule(leftName, false);
		Popup right = ModuleConfig.getInstance().getModule(rightName, false);
		if (left != null && left.isShow)
			moveTo(left, Vector3.zero);
		if (right != null && right.isShow)
			moveTo(right, Vector3.zero);
	}

	private void moveTo(Popup win, Vector3 pos)
	{
		Transform parent = win.getParent();
		if (parent != null)
			TweenPosition.Begin(parent.gameObject, MOVE_TIME, pos);
	}
}
