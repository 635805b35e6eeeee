/*
 * Builds the experience-restore panel: a title, a background, a tip label, free and gold restore
 * buttons, and a clipped panel that drags only on x and holds pages of entries. OnStart builds the
 * fixed widgets and the drag panel, then requests data with "sGetAllExpRestoreInfo".
 * setdragPanelData rebuilds the pages from WelfareUtil.expRestoreList, four cells to a page, with
 * one page dot per page. When a drag finishes, dragAction springs the panel to a page and
 * changePage highlights that page's dot. The free button sends "sGetAllExpRestore" with 1. The
 * gold path adds up the cost and either confirms through a popup or acts at once, then sends 2 or
 * opens payment.
 */
using Proto;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace AssemblyCSharp
{
	public class ExpRestorePanel : BasePanel
	{
		private UISprite panelBg;

		private UILabel tipsImageLabel;

		private Button freeBtn;

		private Button goldBtn;

		private GameObject expPanelItem;

		private UIDraggablePanel dragPanel;

		private UIPanel loopPanel;

		private GameObject expGrid;

		private List<GameObject> pageShowList;

		private List<GameObject> expItemList;

		private GameObject tmpExpItemPanel;

		private GameObject MailPagePrb;

		private GameObject pagePointGO;

		private UILabel titleLabel;

		private UISprite titleSprite;

		private List<GameObject> PageCotainerList;

		/// <summary>
		/// Local x and y of the four cell slots on a page, indexed by i % 4: slot 0 is top-left
		/// (-400, 225), 1 is top-right, 2 is bottom-left (-400, 15) and 3 is bottom-right.
		/// </summary>
		private int[,] posP = new int[,] { { -400, 225 }, { -20, 225 }, { -400, 15 }, { -20, 15 } };

		/// <summary>
		/// Resting x of the drag panel on page 0. Page n rests at pos_x - n * size_x, so page 1
		/// rests at 780 - 762 = 18.
		/// </summary>
		private int pos_x = 780;

		private int pox_y = -441;

		/// <summary>
		/// center_x, center_y, size_x and size_y make up the clip region (-219, 151, 762, 461).
		/// size_x also serves as the width of one page.
		/// </summary>
		private int center_x = -219;

		private int center_y = 151;

		private int size_x = 762;

		private int size_y = 461;

		/// <summary>
		/// The lists are created here so they exist before OnStart or setdragPanelData use them.
		/// </summary>
		public ExpRestorePanel()
		{
			if (this.pageShowList == null)
			{
				this.pageShowList = new List<GameObject>();
			}
			if (this.PageCotainerList == null)
			{
				this.PageCotainerList = new List<GameObject>();
			}
			if (this.expItemList == null)
			{
				this.expItemList = new List<GameObject>();
			}
		}

		protected override void OnStart()
		{
			if (this.titleSprite == null)
			{
				this.titleSprite = NGUITools.AddWidget<UISprite>(base.gameObject);
				this.titleSprite.type = UISprite.Type.Sliced;
				this.titleSprite.name = "titleSprite";
				this.titleSprite.depth = 0;
				this.titleSprite.atlas = MyUISettings.atlas;
				this.titleSprite.spriteName = "window_title";
				this.titleSprite.transform.localScale = new Vector3(1f, 1f, 1f);
				this.titleSprite.transform.localPosition = new Vector3(495f, -55f, 0f);
				this.titleSprite.SetDimensions(974, 50);
			}
			if (this.titleLabel == null)
			{
				this.titleLabel = UICreate.createLabel(base.gameObject, "", 0, 0, 100, 30, 20);
				this.titleLabel.name = "titleLabel";
				this.titleLabel.spacingX = 10;
				this.titleLabel.fontSize = 30;
				this.titleLabel.fontStyle = FontStyle.Bold;
				this.titleLabel.pivot = UIWidget.Pivot.Center;
				this.titleLabel.transform.localPosition = new Vector3(497f, -60f);
				this.titleLabel.depth = 2;
				this.titleLabel.text = LanUtil.getValue(110432);
			}
			if (this.panelBg == null)
			{
				this.panelBg = UICreate.createUISprite(base.gameObject, "defaultBaseboard2", 571f, -304f, null, null);
				this.panelBg.SetDimensions(800, 430);
			}
			if (this.tipsImageLabel == null)
			{
				this.tipsImageLabel = UICreate.createLabel(base.gameObject, "", 0, 0, 100, 30, 20);
				this.tipsImageLabel.pivot = UIWidget.Pivot.Center;
				this.tipsImageLabel.name = "tipsImageLabel";
				this.tipsImageLabel.transform.localPosition = new Vector3(306f, -542f, 1f);
				this.tipsImageLabel.applyGradient = false;
				this.tipsImageLabel.color = Color.black;
				this.tipsImageLabel.overflowMethod = UILabel.Overflow.ResizeHeight;
				this.tipsImageLabel.SetDimensions(340, 36);
			}
			if (this.freeBtn == null)
			{
				this.freeBtn = UICreate.createButton(base.gameObject, "", 628, -550, 122, 52, 24);
				this.freeBtn.name = "freeBtn";
				this.freeBtn.setText(LanUtil.getValue("101317"));
				this.freeBtn.onClick = new UIEventListener.VoidDelegate(this.freeOnclick);
				this.freeBtn.setDepth(1);
			}
			if (this.goldBtn == null)
			{
				this.goldBtn = UICreate.createButton(base.gameObject, "", 826, -550, 122, 52, 24);
				this.goldBtn.name = "goldBtn";
				this.goldBtn.setText(LanUtil.getValue("101318"));
				this.goldBtn.onClick = new UIEventListener.VoidDelegate(this.goldOnclick);
				this.goldBtn.setDepth(1);
			}
			// The drag container has no null guard, so each OnStart run builds a new one.
			this.expPanelItem = new GameObject();
			this.expPanelItem.transform.parent = base.gameObject.transform;
			this.expPanelItem.name = "activityPanelItem";
			// A scale of (1, 0, 0) lets the panel drag only along x.
			this.dragPanel = this.expPanelItem.AddComponent<UIDraggablePanel>();
			this.dragPanel.scale = new Vector3(1f, 0f, 0f);
			this.dragPanel.restrictWithinPanel = false;
			this.expPanelItem.transform.localPosition = new Vector3(this.pos_x, this.pox_y, 0f);
			this.expPanelItem.transform.localScale = Vector3.one;
			// The UIPanel found here is the one that NGUI's UIDraggablePanel brings along as a
			// required component.
			this.loopPanel = this.expPanelItem.GetComponent<UIPanel>();
			this.loopPanel.clipping = UIDrawCall.Clipping.SoftClip;
			this.loopPanel.baseClipRegion = new Vector4(this.center_x, this.center_y, this.size_x, this.size_y);
			// A clip softness of zero gives hard edges at the clip region.
			this.loopPanel.clipSoftness = new Vector2(0f, 0f);
			this.loopPanel.name = "loopPanel";
			this.loopPanel.depth = WelfareUtil.depth + 1;
			this.expGrid = new GameObject();
			UIGrid grid = this.expGrid.AddComponent<UIGrid>();
			grid.cellWidth = 300f;
			grid.cellHeight = 180f;
			this.expGrid.name = "expGrid";
			this.expGrid.transform.parent = this.expPanelItem.transform;
			this.expGrid.transform.localPosition = new Vector3(0f, 0f, 0f);
			this.expGrid.transform.localScale = Vector3.one;
			UIDraggablePanel draggablePanel = this.expPanelItem.GetComponent<UIDraggablePanel>();
			// Delegate.Combine adds dragAction after any callbacks already attached, rather than
			// replacing them.
			draggablePanel.onDragFinished = (UIDraggablePanel.OnDragFinished)Delegate.Combine(draggablePanel.onDragFinished, new UIDraggablePanel.OnDragFinished(this.dragAction));
			this.pagePointGO = UICreate.createGameObject(base.gameObject, 0f, 0f, 0f);
			this.pagePointGO.name = "PagePointGO";
			AppFacade.getInstance().SendNotification("sGetAllExpRestoreInfo");
		}

		public void freeOnclick(GameObject go)
		{
			// The argument 1 marks a free restore; findByGold sends 2 for the gold one.
			AppFacade.getInstance().SendNotification("sGetAllExpRestore", 1);
		}

		public void goldOnclick(GameObject go)
		{
			// The cost is the sum of need_money over every entry. For example, entries of 100 and
			// 250 give 350.
			int totalCost = 0;
			int count = WelfareUtil.expRestoreList.Count;
			for (int i = 0; i < count; i++)
			{
				ProtoExpRestore current = WelfareUtil.expRestoreList[i];
				totalCost += current.need_money;
			}
			bool showTip = true;
			// If tipsDic2 has no entry for "welfareExpRestore", a confirmation popup is shown
			// whose OK leads to findByGold or gotoPay. If it has one, the same choice is made at
			// once.
			if (!NoMoreTipsWindow.tipsDic2.TryGetValue("welfareExpRestore", out showTip))
			{
				NoMoreTipsWindow.boxShow = true;
				string text;
				// The comparison is strict, so a cost equal to the player's gold takes the payment
				// branch: 350 against 350 gold goes to gotoPay.
				if (totalCost < PlayerData.getInstance().data.moneyData.gold)
				{
					text = string.Format(LanUtil.getValue("101319"), totalCost.ToString());
					NoMoreTipsWindow.showPopup("welfareExpRestore", text, new NoMoreTipsWindow.OKCallback(this.findByGold), null, LanUtil.getValue(101300), "");
				}
				else
				{
					text = LanUtil.getValue("101320");
					NoMoreTipsWindow.showPopup("welfareExpRestore", text, new NoMoreTipsWindow.OKCallback(this.gotoPay), null, LanUtil.getValue(101300), "");
				}
			}
			else
			{
				if (totalCost < PlayerData.getInstance().data.moneyData.gold)
				{
					this.findByGold();
				}
				else
				{
					this.gotoPay();
				}
			}
		}

		public void gotoPay()
		{
			// When charging is closed, an alert is shown instead of opening the pay window.
			if (!MainWinUtil.isOpenCharge)
			{
				OperateAlert.getInstance().show(LanUtil.getValue(102219));
			}
			else
			{
                ModuleParam param = new ModuleParam("PayWindow", 0, ModuleParam.ACTION_AUTO, null);
				AppFacade.getInstance().SendNotification("menuOpen", param);
			}
		}

		public void findByGold()
		{
			AppFacade.getInstance().SendNotification("sGetAllExpRestore", 2);
		}

		public void dragAction()
		{
			// Drags shorter than 20 units on x return early, so the panel is not snapped by this
			// method.
			if (DataUtils.absFloat(UICamera.currentTouch.totalDelta.x) < 20f)
			{
				return;
			}
			// The offset from pos_x is divided by the page width, rounded up and made absolute.
			// Dragging left by 100 from page 0 gives x = 680, (680 - 780) / 762 = -0.13, which
			// rounds up to 0. The leftward step then makes it page 1.
			int pageIndex = (int)Math.Ceiling((double)(this.loopPanel.transform.localPosition.x - this.pos_x) / this.size_x);
			pageIndex = DataUtils.absInt(pageIndex);
			// A negative total delta, that is a leftward drag, moves one page forward; a rightward
			// drag moves one page back.
			if (UICamera.currentTouch.totalDelta.x < 0f)
			{
				pageIndex++;
			}
			else
			{
				pageIndex--;
			}
			if (pageIndex < 0)
			{
				pageIndex = 0;
			}
			// A drag released to the right of page 0's resting x always returns to page 0.
			if (this.loopPanel.transform.localPosition.x >= this.pos_x)
			{
				pageIndex = 0;
			}
			// The index is clamped to the last page. With no pages at all this gives -1.
			if (pageIndex >= this.pageShowList.Count)
			{
				pageIndex = this.pageShowList.Count - 1;
			}
			// The spring target is x = pos_x - pageIndex * size_x, for example 18 for page 1,
			// using a spring strength of 13.
			SpringPanel.Begin(this.loopPanel.gameObject, new Vector3(this.pos_x - pageIndex * this.size_x, this.pox_y, 0f), 13f);
			this.changePage(pageIndex);
		}

		private void changePage(int index)
		{
			// Dots appear only when there are more than four entries, which means more than one
			// page. Otherwise they are hidden and no dot is highlighted.
			if (WelfareUtil.expRestoreList.Count > 4)
			{
				this.pagePointGO.SetActive(true);
			}
			else
			{
				this.pagePointGO.SetActive(false);
				return;
			}
			int count = this.pageShowList.Count;
			for (int i = 0; i < count; i++)
			{
				// Only the dot whose position matches index is set as chosen; every other dot is
				// cleared.
				MailPagePrb pageDot = this.pageShowList[i].GetComponent<MailPagePrb>();
				if (i == index)
				{
					pageDot.setChoose(true);
				}
				else
				{
					pageDot.setChoose(false);
				}
			}
		}

		public void setdragPanelData()
		{
			// With no entries, both buttons are disabled and hidden, and the tip label moves to
			// the middle with a larger font to show the empty-list text.
			if (WelfareUtil.expRestoreList.Count == 0)
			{
				this.freeBtn.enable = false;
				this.goldBtn.enable = false;
				this.freeBtn.gameObject.SetActive(false);
				this.goldBtn.gameObject.SetActive(false);
				this.tipsImageLabel.gameObject.transform.localPosition = new Vector3(480f, -220f, 0f);
				this.tipsImageLabel.fontSize = 24;
				this.tipsImageLabel.effectStyle = UILabel.Effect.None;
				this.tipsImageLabel.alignment = NGUIText.Alignment.Center;
				this.tipsImageLabel.text = LanUtil.getValue("101321");
			}
			else
			{
				this.freeBtn.enable = true;
				this.goldBtn.enable = true;
				this.freeBtn.gameObject.SetActive(true);
				this.goldBtn.gameObject.SetActive(true);
				this.tipsImageLabel.gameObject.transform.localPosition = new Vector3(350f, -549f, 1f);
				this.tipsImageLabel.fontSize = 18;
				this.tipsImageLabel.effectStyle = UILabel.Effect.None;
				this.tipsImageLabel.alignment = NGUIText.Alignment.Left;
				this.tipsImageLabel.text = LanUtil.getValue("101322");
			}
			// The old dots, pages and cells are disposed before the rebuild, so repeated calls do
			// not pile up objects.
			DestoryUtil.disposeGo(this.pageShowList, false);
			DestoryUtil.disposeGo(this.PageCotainerList, false);
			DestoryUtil.disposeGo(this.expItemList, false);
			int count = WelfareUtil.expRestoreList.Count;
			for (int i = 0; i < count; i++)
			{
				// Every fourth entry starts a new page container at x = (i / 4) * size_x, for
				// example 762 for i = 4. This mirrors the snap targets pos_x - n * size_x.
				if (i % 4 == 0)
				{
					this.tmpExpItemPanel = new GameObject();
					// The collider is added only when there are at least four entries. It gives
					// the page a drag surface 762 by 370 centred on the clip region.
					if (count >= 4)
					{
						BoxCollider boxCollider = this.tmpExpItemPanel.AddComponent<BoxCollider>();
						boxCollider.size = new Vector3(this.size_x, 370f, 0f);
						boxCollider.center = new Vector3(this.center_x, this.center_y);
					}
					this.tmpExpItemPanel.transform.parent = this.expGrid.transform;
					UIDragPanelContents pageDragContents = this.tmpExpItemPanel.AddComponent<UIDragPanelContents>();
					pageDragContents.draggablePanel = this.expPanelItem.GetComponent<UIDraggablePanel>();
					this.tmpExpItemPanel.transform.localScale = Vector3.one;
					this.tmpExpItemPanel.transform.localPosition = new Vector3(i / 4 * this.size_x, 0f, 0f);
					this.MailPagePrb = PrefabsUtil.getMailPagePrefab();
					this.MailPagePrb.transform.parent = this.pagePointGO.transform;
					// Dots are spaced 30 units apart from 560: the first dot is at 560 and the
					// second at 590.
					this.MailPagePrb.transform.localPosition = new Vector3(530 + (this.pageShowList.Count + 1) * 30, -506f, 0f);
					this.MailPagePrb.transform.localScale = Vector3.one;
					this.pageShowList.Add(this.MailPagePrb);
					// The name uses the count after the dot is added, so the first dot is named
					// itemPage1.
					this.MailPagePrb.name = LanUtil.StringProfile(new string[]
					{
						"itemPage",
						this.pageShowList.Count.ToString()
					});
					GameObject cellGo = UICreate.createGameObject(this.tmpExpItemPanel, 0f, 0f, 0f);
					ExpCellItem expCellItem = cellGo.AddComponent<ExpCellItem>();
					expCellItem.setVo(WelfareUtil.expRestoreList[i]);
					// In the first-slot branch the cell also gets its own UIDragPanelContents;
					// cells in the else branch do not.
					UIDragPanelContents cellDragContents = cellGo.AddComponent<UIDragPanelContents>();
					cellDragContents.draggablePanel = this.dragPanel;
					cellGo.name = LanUtil.StringProfile(new string[]
					{
						"cell",
						i.ToString()
					});
					// The slot comes from posP[i % 4]. For example, i = 5 uses slot 1, at (-20,
					// 225).
					cellGo.transform.localPosition = new Vector3(this.posP[i % 4, 0], this.posP[i % 4, 1], -1f);
					this.expItemList.Add(cellGo);
					this.PageCotainerList.Add(this.tmpExpItemPanel);
				}
				else
				{
					GameObject cellGo = UICreate.createGameObject(this.tmpExpItemPanel, 0f, 0f, 0f);
					ExpCellItem expCellItem = cellGo.AddComponent<ExpCellItem>();
					expCellItem.setVo(WelfareUtil.expRestoreList[i]);
					cellGo.name = LanUtil.StringProfile(new string[]
					{
						"cell",
						i.ToString()
					});
					cellGo.transform.localPosition = new Vector3(this.posP[i % 4, 0], this.posP[i % 4, 1], -1f);
					this.expItemList.Add(cellGo);
				}
			}
			// Page 0's dot is highlighted after the rebuild. This method does not move the drag
			// panel.
			this.changePage(0);
		}

		public override void setData(object data)
		{
		}

		public override void dispose()
		{
			// Each cell's ExpCellItem is disposed before its GameObject is destroyed. The list is
			// then cleared so a later pass finds nothing.
			if (this.expItemList != null && this.expItemList.Count > 0)
			{
				int count = this.expItemList.Count;
				for (int i = 0; i < count; i++)
				{
					GameObject cellGo = this.expItemList[i];
					cellGo.GetComponent<ExpCellItem>().dispose();
					UnityEngine.Object.Destroy(cellGo);
				}
				this.expItemList.Clear();
			}
			base.dispose();
		}
	}
}
