/*
 * Window version of the dungeon-failure tip. It dims the screen with a clickable black background
 * that closes it and shows a tip image. Two invisible, empty labels with colliders sit over the
 * image as hit areas. Like FubenFailTip, it stores the scene id and polls OnCheck through the
 * default FrameTimerManager to close itself when the scene changes.
 */
using System;
using AssemblyCSharp;
using UnityEngine;
    public class FuBenFailWindow : Window
    {
		private int sceneID;
		private UISprite bgSprite;
		private Image tipsBg;
		protected override void OnStart()
		{
			base.OnStart();
			name = "fuBenFailWindow";
			sceneID = PlayerData.getInstance ().data.sceneId;
			InitUI();
			FrameTimerManager.getInstance("default").add(30, 0, OnCheck, null);	
		}
		protected void InitUI()
		{
			z = -500;
			closeBtn.gameObject.SetActive(false);
			setSize (1236, 740);
			setBGStyle ("black_bg");
			bg.SetDimensions(1236, 740);
			bg.color = new UnityEngine.Color32(3,3,3,128);
			BoxCollider b=bg.gameObject.AddComponent<BoxCollider>();
			UIEventListener.Get(bg.gameObject).onClick = OnBgDidClick;
			b.size=new UnityEngine.Vector2(1236,740);
			// The center is offset by half the size right and down, so the box spans from the
			// origin to (1236, -740).
			b.center=new UnityEngine.Vector2(b.size.x/2,-b.size.y/2);
			// Turns off the parent's collider so clicks reach bg's own collider and OnBgDidClick.
			bg.transform.parent.gameObject.GetComponent<BoxCollider> ().enabled = false;
			tipsBg = UICreate.create<Image>(content, 580, -290, 0);
            tipsBg.enable=false;
            tipsBg.Url=UrlManager.GetImagesPath("fuben/failTip_bg.png");
			tipsBg.setDepth(NGUITools.CalculateNextDepth(content));
			// Empty text: the label only carries the collider, so the tip image underneath looks
			// clickable.
			UILabel skill = UICreate.createLabel(content, "", 722, -370, 100, 30);
			skill.name = "box1";
			skill.depth = NGUITools.CalculateNextDepth (content);
			b=skill.gameObject.AddComponent<BoxCollider>();
			b.center=new UnityEngine.Vector3(0, 10, 0);
			b.size=new UnityEngine.Vector3(302, 49, 0);
			UIEventListener.Get(skill.gameObject).onPress = OnPress;

            UILabel equipLabel = UICreate.createLabel(content, "", 762, -433, 100, 30);
			equipLabel.name = "box2";
			equipLabel.depth = NGUITools.CalculateNextDepth (content);
			b=equipLabel.gameObject.AddComponent<BoxCollider>();
            b.center = new UnityEngine.Vector3(0, 8, 0);
            b.size = new UnityEngine.Vector3(400, 50, 0);
            UIEventListener.Get(equipLabel.gameObject).onPress = OnPress;
		}
		/// <summary>
		/// Removes the OnCheck timer before base.destroy so the poll cannot call back after
		/// teardown.
		/// </summary>
		public override void destroy()
		{
			UnityEngine.Object.Destroy (tipsBg);
			tipsBg = null;
			FrameTimerManager.getInstance("default").remove(OnCheck);
			base.destroy();
		}
		private void OnCheck(){
			if(sceneID != PlayerData.getInstance().data.sceneId)
			{
				destroy();
			}
		}
		private void OnBgDidClick(GameObject obj)
		{
			destroy ();
		}
		private void OnPress(GameObject obj, bool press)
		{
			if (!press) return;
			// box2 opens the skill menu and box1 opens settings on tab 1. Both close the window
			// afterwards.
			if (obj.name == "box2")
			{
				AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("skill", 0, ModuleParam.ACTION_AUTO));
			}else if(obj.name == "box1")
			{
				SettingWindow.tabIndex = 1;
				AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("SettingWindow", 0, ModuleParam.ACTION_AUTO));
			} 
			destroy ();
		}

    }
