/*
 * Runs a three-digit picker window with three clipped, vertically scrolling columns, each holding
 * the digits 0 to 9. Each column's resting offset is read back as the hundreds, tens or units
 * digit. showWindow stores the bounds and the static callbacks, then shows the window; OnStart
 * builds the columns and springs them to maxNumber. When a drag ends, overscrolled columns wrap to
 * 0, and changePage recomputes selectValue, capped at maxNumber. Confirm runs callback and then
 * destroy, which runs closeBack, resets the columns and clears the shared static state.
 */
using UnityEngine;
using System;

public class NumberWheel : Window
{
	public delegate void ConfirmCallback();


	private int maxNumber;
	private int minNumber;
	public static int selectValue;
	public static ConfirmCallback callback;
	public static ConfirmCallback closeBack;
    public static NumberWheel instance;
	private GameObject leftPanel;
	private GameObject leftGrid;
	private GameObject middlePanel;
	private GameObject middleGrid;
	private GameObject rightPanel;
	private GameObject rightGrid;
	private Button sureBtn;
	private UISprite wheelBg;
	private UIPanel uipLeft;
	private UIPanel uipMiddle;
	private UIPanel uipRight;

	public NumberWheel()
	{
		base.isDispose = true;
	}

	protected override void OnStart()
	{
		base.gameObject.name = "numberWheel";
		this.initUI();
		// SetData reads maxNumber, so showWindow must have stored it before OnStart runs.
		this.SetData();
	}

	protected override void OnLaterStart()
	{
		base.OnLaterStart();
		this.updateReaderQ(3420);
		this.setPanelLocation(new Vector3(0f, 0f, -150f));
		this.setLocation(-this.w / 2, this.h / 2, -400f);
	}

	private void initUI()
	{
		this.setSize(325, 225);
		this.setBGStyle("defaultBaseboard0");
		this.leftPanel = new GameObject();
		this.leftPanel.transform.parent = this.content.transform;
		// Adding the scroll view also gives the object the UIPanel that resetLocationLeft and the
		// depth line fetch, as NGUI scroll views require a panel. The reset must therefore come
		// after this line and before the depth is set.
		UIScrollView scrollView = this.leftPanel.AddComponent<UIScrollView>();
		scrollView.movement = UIScrollView.Movement.Vertical;
		this.leftPanel.name = "leftPanel";
		this.resetLocationLeft();
		// Each column panel draws one level above the parent depth, so its digits show over the
		// window.
		this.leftPanel.GetComponent<UIPanel>().depth = this.getParentDepth() + 1;
		this.middlePanel = new GameObject();
		this.middlePanel.transform.parent = this.content.transform;
		scrollView = this.middlePanel.AddComponent<UIScrollView>();
		scrollView.movement = UIScrollView.Movement.Vertical;
		this.middlePanel.name = "middlePanel";
		this.resetLocationmiddle();
		this.middlePanel.GetComponent<UIPanel>().depth = this.getParentDepth() + 1;
		this.rightPanel = new GameObject();
		this.rightPanel.transform.parent = this.content.transform;
		scrollView = this.rightPanel.AddComponent<UIScrollView>();
		scrollView.movement = UIScrollView.Movement.Vertical;
		this.rightPanel.name = "rightPanel";
		this.resetLocationRight();
		this.rightPanel.GetComponent<UIPanel>().depth = this.getParentDepth() + 1;
		this.wheelBg = UICreate.createUISprite(this.content, "defaultBaseboard2", 163f, -30f, null, null);
		this.wheelBg.SetDimensions(300, 135);
		this.wheelBg.depth = 0;
		this.wheelBg.name = "bgSprite";
		// The field is reused for the inner background, so the first sprite is reachable only
		// through the hierarchy.
		this.wheelBg = UICreate.createUISprite(this.content, "defaultBaseboard6", 160f, -25f, null, null);
		this.wheelBg.SetDimensions(275, 90);
		this.wheelBg.depth = 0;
		this.wheelBg.name = "wheelBg";
		this.sureBtn = UICreate.createButton(this.content, "button", 0, 0, 125, 60, 24);
		this.sureBtn.setText(LanUtil.getValue(11));
		this.sureBtn.setLocation(160, -132, -10);
		this.sureBtn.name = "sureBtn";
		this.sureBtn.onClick=new UIEventListener.VoidDelegate(this.onClickHandler);
	}

	private void SetData()
	{
		// Splits maxNumber into decimal digits and springs each column to show its digit at y = 5
		// + 80 × digit, 80 being the cell height. With 372, the digits are 3, 7 and 2, and the
		// panels move to y = 245, 565 and 165.
		int hundreds = this.maxNumber / 100;
		int tens = this.maxNumber % 100 / 10;
		int units = this.maxNumber % 100 % 10;
		if (this.leftPanel != null)
		{
			SpringPanel.Begin(this.uipLeft.gameObject, new Vector3(30f, 5 + 80 * hundreds, 0f), 15f);
		}
		if (this.middlePanel != null)
		{
			SpringPanel.Begin(this.uipMiddle.gameObject, new Vector3(125f, 5 + 80 * tens, 0f), 15f);
		}
		if (this.rightPanel != null)
		{
			SpringPanel.Begin(this.uipRight.gameObject, new Vector3(215f, 5 + 80 * units, 0f), 15f);
		}
		NumberWheel.selectValue = this.maxNumber;
	}

	private void onClickHandler(GameObject go)
	{
		// callback runs before destroy because destroy zeroes selectValue, so the handler must
		// read the choice here. closeBack then fires from destroy as well.
		if (NumberWheel.callback != null)
		{
			NumberWheel.callback();
		}
		this.destroy();
	}

	private void resetLocationLeft()
	{
		this.leftPanel.transform.localPosition = new Vector3(35f, 5f, 0f);
		this.leftPanel.transform.localScale = Vector3.one;
		this.uipLeft = this.leftPanel.GetComponent<UIPanel>();
		this.uipLeft.clipping = UIDrawCall.Clipping.SoftClip;
		// The 74 × 82 soft clip region is just over one 80-high cell, so one digit shows at a
		// time. UICenterOnChild snaps the grid to the nearest cell when a drag ends.
		this.uipLeft.baseClipRegion = new Vector4(33f, -30f, 74f, 82f);
		this.uipLeft.clipSoftness = new Vector2(1f, 1f);
		this.leftGrid = new GameObject();
		UIGrid grid = this.leftGrid.AddComponent<UIGrid>();
		grid.cellWidth = 70f;
		grid.cellHeight = 80f;
		grid.arrangement = UIGrid.Arrangement.Vertical;
		this.leftGrid.name = "leftGrid";
		this.leftGrid.transform.parent = this.leftPanel.transform;
		this.leftGrid.transform.localPosition = new Vector3(0f, -30f, -1f);
		this.leftGrid.transform.localScale = Vector3.one;
		UICenterOnChild centerOnChild = this.leftGrid.AddComponent<UICenterOnChild>();
		UIScrollView scrollView = this.leftPanel.GetComponent<UIScrollView>();
		// All three columns share DragFinishedEvent, which checks every column, whichever one was
		// dragged.
		scrollView.onDragFinished = (UIScrollView.OnDragFinished)Delegate.Combine(scrollView.onDragFinished, new UIScrollView.OnDragFinished(this.DragFinishedEvent));
		for (int i = 0; i < 10; i++)
		{
			this.CreateNumberWheel(this.leftGrid, this.leftPanel, i.ToString());
		}
	}

	private void resetLocationmiddle()
	{
		this.middlePanel.transform.localPosition = new Vector3(125f, 5f, 0f);
		this.middlePanel.transform.localScale = Vector3.one;
		this.uipMiddle = this.middlePanel.GetComponent<UIPanel>();
		this.uipMiddle.clipping = UIDrawCall.Clipping.SoftClip;
		this.uipMiddle.baseClipRegion = new Vector4(33f, -30f, 74f, 82f);
		this.uipMiddle.clipSoftness = new Vector2(1f, 1f);
		this.middleGrid = new GameObject();
		UIGrid grid = this.middleGrid.AddComponent<UIGrid>();
		grid.cellWidth = 70f;
		grid.cellHeight = 80f;
		grid.arrangement = UIGrid.Arrangement.Vertical;
		this.middleGrid.name = "middleGrid";
		this.middleGrid.transform.parent = this.middlePanel.transform;
		this.middleGrid.transform.localPosition = new Vector3(0f, -30f, -1f);
		this.middleGrid.transform.localScale = Vector3.one;
		UICenterOnChild centerOnChild = this.middleGrid.AddComponent<UICenterOnChild>();
		UIScrollView scrollView = this.middlePanel.GetComponent<UIScrollView>();
		scrollView.onDragFinished = (UIScrollView.OnDragFinished)Delegate.Combine(scrollView.onDragFinished, new UIScrollView.OnDragFinished(this.DragFinishedEvent));
		for (int i = 0; i < 10; i++)
		{
			this.CreateNumberWheel(this.middleGrid, this.middlePanel, i.ToString());
		}
	}

	private void resetLocationRight()
	{
		this.rightPanel.transform.localPosition = new Vector3(215f, 5f, 0f);
		this.rightPanel.transform.localScale = Vector3.one;
		this.uipRight = this.rightPanel.GetComponent<UIPanel>();
		this.uipRight.clipping = UIDrawCall.Clipping.SoftClip;
		this.uipRight.baseClipRegion = new Vector4(33f, -30f, 74f, 82f);
		this.uipRight.clipSoftness = new Vector2(1f, 1f);
		this.rightGrid = new GameObject();
		UIGrid grid = this.rightGrid.AddComponent<UIGrid>();
		grid.cellWidth = 70f;
		grid.cellHeight = 80f;
		grid.arrangement = UIGrid.Arrangement.Vertical;
		this.rightGrid.name = "rightGrid";
		this.rightGrid.transform.parent = this.rightPanel.transform;
		this.rightGrid.transform.localPosition = new Vector3(0f, -30f, -1f);
		this.rightGrid.transform.localScale = Vector3.one;
		UICenterOnChild centerOnChild = this.rightGrid.AddComponent<UICenterOnChild>();
		UIScrollView scrollView = this.rightPanel.GetComponent<UIScrollView>();
		scrollView.onDragFinished = (UIScrollView.OnDragFinished)Delegate.Combine(scrollView.onDragFinished, new UIScrollView.OnDragFinished(this.DragFinishedEvent));
		for (int i = 0; i < 10; i++)
		{
			this.CreateNumberWheel(this.rightGrid, this.rightPanel, i.ToString());
		}
	}

	private void CreateNumberWheel(GameObject parent, GameObject panel, string digitText)
	{
		GameObject cell = UICreate.createGameObject(parent, 0f, 0f, 0f);
		cell.name = digitText;
		cell.transform.localPosition = new Vector3(0f, 32f, 0f);
		// The collider covers the 70 × 80 cell and is shifted right because the background is
		// pivoted on its left edge. UIDragScrollView then passes drags on the cell to the column's
		// scroll view.
		BoxCollider boxCollider = cell.AddComponent<BoxCollider>();
		boxCollider.size = new Vector3(70f, 80f, 0f);
		boxCollider.center = new Vector3(31f, 0f, 0f);
		UISlicedSprite bgSprite = UICreate.createSlicedSprite(cell, "wheelBg", MyUISettings.atlas3, 0f, 0f, -0.01f, 0);
		bgSprite.name = "bg";
		bgSprite.pivot = UIWidget.Pivot.Left;
		bgSprite.SetDimensions(70, 80);
		bgSprite.transform.localPosition = Vector3.zero;
		UILabel digitLabel = UICreate.createLabel(cell, digitText, 18, 0, 100, 30, 20);
		digitLabel.fontSize = 50;
		UIDragScrollView dragScrollView = cell.AddComponent<UIDragScrollView>();
		dragScrollView.scrollView = panel.GetComponent<UIScrollView>();
	}

	private void DragFinishedEvent()
	{
		// Digit 9 rests at y = 5 + 80 × 9 = 725. A column dragged to 735 or beyond is past the
		// end, so it springs back to digit 0 at y = 5, making the wheel wrap around.
		if (this.leftPanel.transform.localPosition.y >= 735f)
		{
			SpringPanel.Begin(this.uipLeft.gameObject, new Vector3(35f, 5f, 0f), 25f);
		}
		if (this.middlePanel.transform.localPosition.y >= 735f)
		{
			SpringPanel.Begin(this.uipMiddle.gameObject, new Vector3(125f, 5f, 0f), 25f);
		}
		if (this.rightPanel.transform.localPosition.y >= 735f)
		{
			SpringPanel.Begin(this.uipRight.gameObject, new Vector3(215f, 5f, 0f), 25f);
		}
		// changePage runs half a second later so the spring and centering can settle first. It is
		// called by name, so renaming the method breaks the call without any compile error.
		base.Invoke("changePage", 0.5f);
	}

	private void changePage()
	{
		float leftY = DataUtils.absFloat(this.leftPanel.transform.localPosition.y);
		float middleY = DataUtils.absFloat(this.middlePanel.transform.localPosition.y);
		float rightY = DataUtils.absFloat(this.rightPanel.transform.localPosition.y);
		int hundreds = 0;
		int tens = 0;
		int units = 0;
		int pickedValue = 0;
		// A digit counts only when the column's y, passed through absFloat, lies within 5 of 5 +
		// 80 × i. A column resting between cells keeps digit 0. With y values 245, 565 and 165,
		// the loop finds 3, 7 and 2, giving 372.
		for (int i = 0; i < 10; i++)
		{
			if (DataUtils.absFloat(DataUtils.absInt(5 + 80 * i) - leftY) < 5f)
			{
				hundreds = i;
			}
			if (DataUtils.absFloat(DataUtils.absInt(5 + 80 * i) - middleY) < 5f)
			{
				tens = i;
			}
			if (DataUtils.absFloat(DataUtils.absInt(5 + 80 * i) - rightY) < 5f)
			{
				units = i;
			}
		}
		pickedValue = hundreds * 100 + tens * 10 + units;
		NumberWheel.selectValue = pickedValue;
		// A pick above maxNumber is replaced by it: with maxNumber 250 and the wheels on 3, 0, 0,
		// selectValue becomes 250.
		if (pickedValue > this.maxNumber)
		{
			NumberWheel.selectValue = this.maxNumber;
		}
	}

	public void showWindow(int max, int min, ConfirmCallback _callback = null, ConfirmCallback _closeBack = null)
	{
		this.maxNumber = max;
		this.minNumber = min;
		// The handlers are static, so each showWindow call replaces the ones set by an earlier
		// wheel.
		NumberWheel.callback = _callback;
		NumberWheel.closeBack = _closeBack;
		base.gameObject.name = "numberWheel";
		base.show();
	}

	private void onCancelBtnClick(GameObject go)
	{
		this.destroy();
	}

	private void resetAllNumber()
	{
		// Only leftPanel is null-checked, since initUI creates all three panels together. Each
		// column goes back to its digit-0 position and clip region.
		if (this.leftPanel != null)
		{
			this.leftPanel.transform.localPosition = new Vector3(30f, 5f, 0f);
			this.leftPanel.GetComponent<UIPanel>().baseClipRegion = new Vector4(33f, -30f, 74f, 82f);
			this.middlePanel.transform.localPosition = new Vector3(125f, 5f, 0f);
			this.middlePanel.GetComponent<UIPanel>().baseClipRegion = new Vector4(33f, -30f, 74f, 82f);
			this.rightPanel.transform.localPosition = new Vector3(215f, 5f, 0f);
			this.rightPanel.GetComponent<UIPanel>().baseClipRegion = new Vector4(33f, -30f, 74f, 82f);
		}
	}

    public override void destroy()
    {
        // closeBack runs first, while selectValue still holds the choice, and it runs on every
        // destroy, including after a confirm. The statics are then cleared so a later wheel does
        // not inherit old handlers or an old value.
        if (NumberWheel.closeBack != null)
        {
            NumberWheel.closeBack();
        }
        this.resetAllNumber();
        NumberWheel.callback = null;
        NumberWheel.closeBack = null;
        NumberWheel.selectValue = 0;
        base.destroy();
    }

	public static NumberWheel getInstance()
	{
		// Creates the shared wheel on a new GameObject the first time it is requested.
		if (NumberWheel.instance == null)
		{
			GameObject wheelObject = new GameObject();
			NumberWheel.instance = wheelObject.AddComponent<NumberWheel>();
			wheelObject.name = "NumberWheel";
		}
		return NumberWheel.instance;
	}
}
