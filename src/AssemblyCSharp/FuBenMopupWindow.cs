/*
 * A popup that counts three reward labels up from zero and fades in a grid of item icons. show
 * registers the mediator and may request data, and OnStart builds a scroll container whose
 * completion runs initUI. setData stores incoming data until initUI has created the labels, then
 * starts a 60-step count-up and builds the icons, which Update fades in one at a time. destroy
 * frees the atlas, removes the mediator and opens another menu chosen by selectedId.
 */
using UnityEngine;
using System;
using Proto;
/// <summary>
/// 副本扫荡奖励弹框
/// </summary>
/// 
namespace AssemblyCSharp
{
	public class FuBenMopupWindow : Window
	{
		/// <summary>
		/// Static id read by show, onContinue and destroy; it is set outside this class.
		/// </summary>
		public static int selectedId;
		private bool isAlphaChange=false;
		int alphaIndex=0;
		private ScrollContainer container;
		/// <summary>
		/// Stays false until initUI has created the labels; setData called earlier only stores its
		/// data, and initUI applies it.
		/// </summary>
		private bool isCreate = false;
		private UILabel lblExp;
		private UILabel lblCopper;
		private UILabel lblWuxing;
		private Button btnExit;
		private Button btnContinue;
		private GameObject awardContainer;
		/// <summary>
		/// One panel per item, and Update raises their alpha in order.
		/// </summary>
		private UIPanel[] alphaControl;
		FuBenMopupMediator mediator;
		Proto.Proto51401201 data;
		protected override void OnStart(){
			base.bg.spriteName = "defaultBaseboard0";
			this.setSize (520, 475);
			this.container=UICreate.createScrollContainer(this.content);
			container.dragable=true;
			container.setSize(600,160);
			container.setLocation(81,-190,0);
			container.setDepth(getParentDepth()+1);
			// The labels and buttons exist only after the container reports completion.
			container.onComplete=this.initUI;
		}

		void initUI(GameObject gameobjec){
			UICreate.createUISprite(content,"defaultBaseboard10",263,-168,null,null).SetDimensions(475,328);
			UICreate.createUISprite (content, "titleBg1", 265, -37, null, null).SetDimensions (395, 30);
			UICreate.createUISprite (content, "defaultBaseboard3", 262, -99, null, null).SetDimensions (460, 50);
			UICreate.createUISprite (content, "defaultBaseboard6", 263, -230, null, null).SetDimensions (460, 182);

			UICreate.createUIAtlasSimpleBg (content, UrlManager.ModuleAtlasPath ("fubenMopup","exp","uiatlas"),64,-95).setDepth(1);
			UICreate.createUIAtlasSimpleBg (content, UrlManager.ModuleAtlasPath ("fubenMopup","copper","uiatlas"),223,-95).setDepth(1);
			UICreate.createUISprite(content,"lingli",370,-95,null,null).SetDimensions(38,33);
			UICreate.createUIAtlasSimpleBg(content,UrlManager.ModuleAtlasPath ("fubenMopup","title","uiatlas"),255,46);
			UICreate.createLabel(content,LanUtil.getValue("102313"),177,-38,100,30,20).fontSize=22;
			this.lblExp = UICreate.createLabel (content, "0", 96, -100, 100, 30, 20);
			lblExp.fontSize=30;
			lblExp.color=Color.white;
			lblExp.effectStyle=UILabel.Effect.Outline;
			lblExp.effectColor=new Color(0x43/(float)255,0x09/(float)255,0x8b/(float)255);
			lblExp.effectDistance=new Vector2(2,1);
			// This later assignment of 24 replaces the 30 set above; the same happens for the
			// other two labels.
			lblExp.fontSize=24;
			this.lblCopper = UICreate.createLabel (content, "0", 248, -100, 100, 30, 20);
			lblCopper.fontSize=30;
			lblCopper.color=Color.white;
			lblCopper.effectStyle=UILabel.Effect.Outline;
			lblCopper.effectColor=new Color(0x43/(float)255,0x09/(float)255,0x8b/(float)255);
			lblCopper.effectDistance=new Vector2(2,1);
			lblCopper.fontSize=24;
			this.lblWuxing = UICreate.createLabel (content, "0", 393, -100, 100, 30, 20);
			lblWuxing.fontSize=30;
			lblWuxing.color=Color.white;
			lblWuxing.effectStyle=UILabel.Effect.Outline;
			lblWuxing.effectColor=new Color(0x43/(float)255,0x09/(float)255,0x8b/(float)255);
			lblWuxing.effectDistance=new Vector2(2,1);
			lblWuxing.fontSize=24;
			this.btnExit = UICreate.createButton (this.content, LanUtil.getValue ("102314"), 151, -365, 135, 60, 24);
			btnExit.onClick=this.onExit;
			this.btnContinue = UICreate.createButton (this.content, LanUtil.getValue ("102315"), 377, -365, 135, 60, 24);
			btnContinue.onClick=this.onContinue;
			this.isCreate = true;
			// Applies data that arrived before the UI was built.
			if (this.data != null)
				this.setData (data);
		}

		void setClip(){
			container.content.clipOffset=new Vector2(-36,33);
		}

		void onClick(GameObject g){
		}

		private void Update(){
			if (isAlphaChange) {
				// Each frame adds 0.06, so a panel reaches 1 on its 17th frame (17*0.06=1.02),
				// after which the next panel starts; fading stops once every panel is done.
				if(alphaIndex<alphaControl.Length){
					alphaControl[alphaIndex].alpha+=0.06f;
					if(alphaControl[alphaIndex].alpha>=1){
						alphaIndex++;
					}
				}else{
					isAlphaChange=false;
				}
			}
		}

		private float step1=1;
		private float step2=1;
		private float step3=1;
		//做数值变化
		private float curExp=0;
		private float curCopper=0;
		private float curWuxing=0;
		private void cal(){
			curExp+=step1;
			curCopper+=step2;
			curWuxing+=step3;
			lblExp.text=curExp+"";
			lblCopper.text=curCopper+"";
			lblWuxing.text=curWuxing+"";
		}

		/// <summary>
		/// Sets the exact totals, replacing whatever the step-wise sums reached.
		/// </summary>
		private void overCal(){
			lblExp.text=data.exp+"";
			lblCopper.text=data.money.bind_copper+"";
			lblWuxing.text=data.savvy+"";
		}

		public void setData(Proto51401201 data){
			this.data = data;
			if (!isCreate)
				return;
			// Each total is divided by 60 so that 60 calls of cal climb to about the total, e.g.
			// exp 600 gives a step of 10.
			step1=this.data.exp/60;
			step2=this.data.money.bind_copper/60;
			step3=this.data.savvy/60;
			curExp=0;
			curCopper=0;
			curWuxing=0;
			// cal is given as the repeating callback and overCal as the closing one, matching the
			// 60 used for the steps.
			FrameTimerManager.getInstance("default").add(1,60,cal,overCal,-1);
			//背包
			//创建通用物品
			if(awardContainer!=null){
				// Icons from an earlier setData are removed so repeated calls do not stack them.
				UnityEngine.Object.Destroy(awardContainer);
			}
			// More than 10 items go inside the scroll container, and setClip adjusts its clip
			// offset 0.1 s later. Ten or fewer sit directly in content at the container's
			// position.
			if(data.item_list.Count>10){
				awardContainer=UICreate.createGameObject(container.content.gameObject,0,0);
				Invoke("setClip",0.1f);
			}else
				awardContainer=UICreate.createGameObject(content,81,-190);

			alphaControl=new UIPanel[data.item_list.Count];
			isAlphaChange=true;
			alphaIndex=0;
			for(int i=0;i<data.item_list.Count;i++){
				ToolVO vo = new ToolVO ();
				vo = MoreUtil.PackVo(data.item_list[i].id + "");
				// Any nonzero bind becomes 2 and zero stays 0.
				vo.bind=data.item_list[i].bind==0?0:2;
				vo.counts=data.item_list[i].amount;
				ToolImage tool=UICreate.create<ToolImage>(awardContainer,0,0);
				tool.Value=vo;
				tool.cellType=CellType.Cell_Prop;
				tool.setSize (PackUtil.packImageWidth, PackUtil.packImageHeight);
				// Five icons per row: item 7 lands at x 2*90=180, y -82.
				tool.setLocation(i%5*90,-(i/5)*82);
				UIPanel panel=tool.gameObject.AddComponent<UIPanel>();
				alphaControl[i]=panel;
				panel.alpha=0;
				panel.depth=getParentDepth()+2;
			}
			AppFacade.getInstance ().SendNotification ("sFubenList");
		}

		void onExit(GameObject g){
			destroy ();
		}

		void onContinue(GameObject g){
			AppFacade.getInstance ().SendNotification ("sFubenMopup", FuBenMopupWindow.selectedId);
		}

		public override void show ()
		{
			base.show ();
			if (this.mediator == null) {
				this.mediator = new FuBenMopupMediator (FuBenMopupMediator.NAME, this);
			}
			AppFacade.getInstance().RegisterMediator(this.mediator);
			// Ids whose integer division by 1000 gives 22 (such as 22015) skip the request on
			// open.
			if (FuBenMopupWindow.selectedId / 1000!= 22)
				AppFacade.getInstance ().SendNotification ("sFubenMopup", FuBenMopupWindow.selectedId);
		}

		public override void destroy(){
			base.destroy ();
			LoadManager.getInstance().removeResource(UrlManager.ModelPath("fubenMopup","uiatlas"));
			AppFacade.getInstance().RemoveMediator(FuBenMopupMediator.NAME);
			// Id 20300 opens fuBenZhanYao with the auto action; every other id opens fuBenList.
			if (FuBenMopupWindow.selectedId == 20300) {
				AppFacade.getInstance().SendNotification("menuOpen",new ModuleParam("fuBenZhanYao",0,ModuleParam.ACTION_AUTO));
			}else{
				AppFacade.getInstance().SendNotification("menuOpen",new ModuleParam("fuBenList",0,ModuleParam.ACTION_OPEN));
			}
		}
	}
}
