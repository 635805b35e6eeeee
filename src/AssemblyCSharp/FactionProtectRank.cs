/*
 * Paged ranking window for the faction protect event. On start it sizes itself and registers a
 * FactionProtectRankMediator. It then builds header labels, backgrounds and a DragList of
 * FactionProtectRankCellItem rows, resets the shared FactionWarUtil.page to 1 and sends
 * "sFactionProtectRank". The reply reaches setRankingData through the mediator's
 * "rFactionProtectRank" handler, and that method fills the list. Paging state lives in static
 * FactionWarUtil fields, and destroy unregisters the mediator by its name.
 */
namespace AssemblyCSharp
{
	using UnityEngine;

	public class FactionProtectRank : Window
	{
		private UISprite winBg;
		private UISprite winBgx;
		private UISprite winBg1;
		private UISprite winBg2;
		private UILabel title;
		private UILabel indexLabel;
		private UILabel nameLabel;
		private UILabel scoreLabel;
		private DragList dragList;

		public FactionProtectRank()
		{
		}

		/// <summary>
		/// The mediator is registered before initUI, so it is already in place when initUI sends
		/// the request whose reply it routes back here.
		/// </summary>
		protected override void OnStart()
		{
			base.bg.spriteName = "defaultBaseboard0";
			this.setSize(722, 516);
			AppFacade.getInstance().RegisterMediator(new FactionProtectRankMediator(this));
			this.initUI();
		}

		/// <summary>
		/// Each widget is created only while its field is still null, so a repeated initUI call
		/// only resets the page and sends the request again.
		/// </summary>
		protected void initUI()
		{
			if (this.title == null)
			{
				this.title = UICreate.createLabel(this.gameObject, LanUtil.getValue("110559"), 284, -35, 100, 30, 24);
				this.title.depth = 1;
			}
			if (this.indexLabel == null)
			{
				this.indexLabel = UICreate.createLabel(this.gameObject, LanUtil.getValue("110560"), 68, -81, 100, 30, 20);
				this.indexLabel.depth = 1;
			}
			if (this.nameLabel == null)
			{
				this.nameLabel = UICreate.createLabel(this.gameObject, LanUtil.getValue("104802"), 325, -81, 100, 30, 20);
				this.nameLabel.depth = 1;
			}
			if (this.scoreLabel == null)
			{
				this.scoreLabel = UICreate.createLabel(this.gameObject, LanUtil.getValue("104803"), 615, -81, 100, 30, 20);
				this.scoreLabel.depth = 1;
			}
			if (this.winBg == null)
			{
				this.winBg = UICreate.createUISprite(this.gameObject, "defaultBaseboard10", 361f, -278f);
				this.winBg.SetDimensions(676, 442);
			}
			if (this.winBgx == null)
			{
				this.winBgx = UICreate.createUISprite(this.gameObject, "defaultBaseboard6", 361f, -294f);
				this.winBgx.SetDimensions(660, 388);
			}
			if (this.winBg1 == null)
			{
				this.winBg1 = UICreate.createUISprite(this.gameObject, "titleBg7", 361f, -34f);
				this.winBg1.SetDimensions(292, 32);
			}
			if (this.winBg2 == null)
			{
				this.winBg2 = UICreate.createUISprite(this.gameObject, "titleBg1", 361f, -80f);
				this.winBg2.SetDimensions(648, 29);
			}
			if (this.dragList == null)
			{
				this.dragList = new DragList(this.content, new Vector4(315f, -192f, 630f, 380f), DragList.Horizontal, "dragList");
				this.dragList.setCell<FactionProtectRankCellItem>(37, 630, 1, 1, 315f, -18);
				this.dragList.setLocation(45, -54, -1);
				this.dragList.setBarLocation(650, -210, -2);
				this.dragList.isNeedToLoadNextData = false;
				// The list calls nextPageData when it wants the following page.
				this.dragList.autoRefreshNextPageCallBack = new VoidCallback(this.nextPageData);
				this.dragList.depth = this.getParentDepth() + 1;
				this.dragList.refresh();
			}
			// Starts from page 1 whatever page a previous window left in the shared counter.
			FactionWarUtil.page = 1;
			AppFacade.getInstance().SendNotification("sFactionProtectRank");
		}

		/// <summary>
		/// The shared page is decremented before it is checked. From page 1 the counter drops to 0
		/// and no request goes out, and it stays at 0, so the next nextPageData call brings it back
		/// to 1 and requests page 1 again.
		/// </summary>
		public void lastPageData()
		{
			FactionWarUtil.page--;
			if (FactionWarUtil.page > 0)
			{
				AppFacade.getInstance().SendNotification("sFactionProtectRank");
			}
		}

		/// <summary>
		/// The counter moves even when nothing is sent. With totalPage 3 and page 3, page becomes
		/// 4, 3 &gt;= 4 fails, no request is sent and page stays at 4.
		/// </summary>
		public void nextPageData()
		{
			FactionWarUtil.page++;
			if (FactionWarUtil.totalPage >= FactionWarUtil.page)
			{
				AppFacade.getInstance().SendNotification("sFactionProtectRank");
			}
		}

		/// <summary>
		/// Releases the factionwar UI atlas and unused assets and removes the mediator by the name
		/// it registered under. All of this happens before the base teardown.
		/// </summary>
		public override void destroy()
		{
			LoadManager.getInstance().removeResource(UrlManager.ModelPath("factionwar", "uiatlas"));
			LoadManager.UnloadUnusedAssets();
			AppFacade.getInstance().RemoveMediator("FactionProtectRankMediator");
			base.destroy();
		}

		/// <summary>
		/// Data that arrives before the list exists is dropped.
		/// </summary>
		public void setRankingData(System.Collections.Generic.List<object> data)
		{
			if (this.dragList != null)
			{
				this.dragList.setListData(data);
			}
		}
	}
}
