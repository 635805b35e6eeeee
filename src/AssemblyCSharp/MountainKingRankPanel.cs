/*
 * A single HUD panel under the main UI that shows both camps' morale as labels, fill bars and
 * "value/total" text. It also shows summon banners and effects and has a button that opens the
 * ranking window. getInstance creates the panel lazily, but the widgets are only built by initUI
 * in Start. Morale assigned before Start is therefore held by the MoraleData setter and applied by
 * a coroutine once the widgets exist. dispose stops that coroutine, releases the atlas resources,
 * destroys the object and clears instance, so the next getInstance builds a new panel.
 */
using UnityEngine;
using System.Collections;

namespace AssemblyCSharp
{
	public class MountainKingRankPanel : MonoBehaviour
	{
		/// <summary>
		/// Holds the most recently assigned morale message, whether or not it has been drawn yet.
		/// </summary>
		Proto.Proto80401602 moraleData;
		public	Proto.Proto80401602 MoraleData {
			get {
				return moraleData;
			}
			// While the child widgets do not exist yet, the update waits in a coroutine; once they
			// exist, assignments apply at once. The field is stored either way.
			set {
				if (!camp1Label || !camp2Label || !progressBar1 || !progressBar2) {
					// Stopping by name first leaves a single waiting coroutine, so when two values
					// arrive before Start only the second is drawn.
					StopCoroutine("trySetData");
					StartCoroutine("trySetData", value);
				}
				else
					setData(value);
				
				moraleData = value;
			}
		}

		IEnumerator trySetData(Proto.Proto80401602 _data)
		{
			// Checks once per frame until all four widgets exist; the Unity bool test also treats
			// destroyed widgets as missing.
			while (!camp1Label || !camp2Label || !progressBar1 || !progressBar2)
				yield return 1;

			setData(_data);
			StopCoroutine("trySetData");
		}



		/// <summary>
		/// Set by the constructor and getInstance and cleared by dispose; the proxy's null checks
		/// read it to decide whether the panel is open.
		/// </summary>
		public static MountainKingRankPanel instance;

		UILabel camp1Label, camp2Label;
		UIAtlasSimpleBg campImage;

		UIAtlasUIFilledSprite progressBar1, progressBar2;

		UIAtlasSimpleBg leftbg, rightbg;

		UIAtlasSimpleBg summonBg1, summonBg2;

		CustomInlayButton rankBtn;

		int progressWidth = 145;

		UILabel leftValue,rightValue;

		UIEffect camp1Effect;
		UIEffect camp2Effect;

		public MountainKingRankPanel ()
		{
			instance = this;
		}

		public static MountainKingRankPanel getInstance ()
		{
			if (instance == null) {
				// The new panel sits at (-65, 314) under the main UI object and gets its own
				// UIPanel at depth 0.
				instance = UICreate.create<MountainKingRankPanel> (DataUtils.getMainUIGo,-65f,314f);
				instance.gameObject.name = "MountainKingRankPanel";
				instance.gameObject.AddComponent<UIPanel> ().depth = 0;

			}
			return instance;
		}

		void Start ()
		{
			initUI ();
		}

		void initUI ()
		{
			gameObject.transform.localScale = Vector3.one;
			if (camp1Label == null) {
				camp1Label = UICreate.createLabel (gameObject, "", 0, -30, 100, 30, 20);
				camp1Label.effectStyle = UILabel.Effect.Outline;
				camp1Label.effectColor = Color.black;
				camp1Label.pivot = UIWidget.Pivot.Center;
				camp1Label.effectDistance = Vector2.one;
				camp1Label.transform.localPosition = new Vector3(0, -30, 0);
			}
			
			if (camp2Label == null) {
				camp2Label = UICreate.createLabel (gameObject, "", 255, -30, 100, 30, 20);
				camp2Label.effectStyle = UILabel.Effect.Outline;
				camp2Label.effectColor = Color.black;
				camp2Label.effectDistance = Vector2.one;
				camp2Label.pivot = UIWidget.Pivot.Center;
				camp2Label.transform.localPosition = new Vector3(326, -30, 0);
			}

			if(campImage==null)
			{
				campImage = UICreate.createUIAtlasSimpleBg(gameObject,UrlManager.ModuleAtlasPath("mountainKing","mountainScore","uiatlas"),160,-15,144,42);
				campImage.depth = 3;

				// The left and right score images are children of campImage, so they move and
				// clean up with it.
				UIAtlasSimpleBg left = UICreate.createUIAtlasSimpleBg(campImage.gameObject,UrlManager.ModuleAtlasPath("mountainKing","mountainScore1","uiatlas"),-180,10,260,22);

				UIAtlasSimpleBg right = UICreate.createUIAtlasSimpleBg(campImage.gameObject,UrlManager.ModuleAtlasPath("mountainKing","mountainScore2","uiatlas"),180,10,260,22);
			}

			// Both summon banners start hidden; showSummoner shows one, and its timer callback
			// hides it again.
			summonBg1 = UICreate.createUIAtlasSimpleBg(gameObject,UrlManager.ModuleAtlasPath("mountainKing","ownSummon","uiatlas"),160,-365,1,1);
			summonBg1.gameObject.SetActive(false);

			summonBg2 = UICreate.createUIAtlasSimpleBg(gameObject,UrlManager.ModuleAtlasPath("mountainKing","enemySummon","uiatlas"),160,-400,1,1);
			summonBg2.gameObject.SetActive(false);

			if (progressBar1 == null) {
				progressBar1 = UICreate.createUIAtlasUIFilledSprite (gameObject, UrlManager.ModuleAtlasPath ("mountainKing", "mountainProGreen", "uiatlas"), -15, -4, 250, 18);
				progressBar1.name = "progressBar1";
				progressBar1.transform.localScale = new Vector3(1,14,1);
				progressBar1.transform.localPosition = new Vector3(-15,-4,0);
				// Bar 1 uses inverted fill and bar 2 does not; both start empty until setData sets
				// their amounts.
				progressBar1.setInvertFill(true);
				progressBar1.setFillDirection(UISprite.FillDirection.Horizontal);
				progressBar1.setFillAmount(0);
				progressBar1.setDepth(1);
			}
			
			if (progressBar2 == null) {
				progressBar2 = UICreate.createUIAtlasUIFilledSprite (gameObject, UrlManager.ModuleAtlasPath ("mountainKing", "mountainProRed", "uiatlas"), 334, -4, 250, 18);
				progressBar2.name = "progressBar2";
				progressBar2.transform.localScale = new Vector3(1,14,1);
				progressBar2.transform.localPosition = new Vector3(334,-4,0);
				progressBar2.setFillDirection(UISprite.FillDirection.Horizontal);
				progressBar2.setInvertFill(false);
				progressBar2.setFillAmount(0);
				progressBar2.setDepth(1);
			}

			if(leftValue == null)
			{
				leftValue = UICreate.createLabel(gameObject,"",0,-5,100,30,20);
				leftValue.pivot = UIWidget.Pivot.Center;
				leftValue.transform.localPosition = new Vector3(0,-5);
				leftValue.name = "leftValue";
			}
			if(rightValue == null)
			{
				rightValue = UICreate.createLabel(gameObject,"",328,-5,100,30,20);
				rightValue.pivot = UIWidget.Pivot.Center;
				rightValue.transform.localPosition = new Vector3(328,-5);
				rightValue.name = "rightValue";
			}

			if(rankBtn == null)
			{
				// A click calls OnRankClick, which asks the facade to open the ranking window.
				rankBtn = UICreate.createCustomInlayButton(gameObject,"rankBtn","ranking","ranking","ranking",159,-67,OnRankClick,"mountainKing", true);
				rankBtn.setDepth(2);
				UIAtlasSimpleBg bg = UICreate.createUIAtlasSimpleBg(rankBtn.gameObject,UrlManager.ModuleAtlasPath("mountainKing","rankingbg","uiatlas"),0,0,120,64);
			}

		}

		void OnRankClick(GameObject go)
		{
			AppFacade.getInstance ().SendNotification ("menuOpen", new ModuleParam ("mountainKingWindow", 0, ModuleParam.ACTION_AUTO, null));
		}




		public void setData (Proto.Proto80401602 _data)
		{
			float camp1,camp2;
			// An empty morale list shows both sides at zero. A list with one entry shows the
			// second side at zero.
			if(_data.pre_morale.Count==0)
			{
				camp1 = 0;
				camp2 = 0;
			}
			else
			{
				camp1 = _data.pre_morale[0]*1.0f;
				camp2 = _data.pre_morale.Count > 1 ? _data.pre_morale[1]*1.0f : 0;
			}
			int total = _data.total;
			// The division is done in float, so a total of 0 gives infinity or NaN instead of
			// throwing.
			float percent1 = (float)camp1 / total;
			float percent2 = (float)camp2 / total;

			if (PlayerData.getInstance().data.camp_id == 1)
			{
				if (camp1Label != null) {		
					// The texts use NGUI colour tags, red for camp 1 and green for camp 2, each
					// closed by "[-]".
					camp1Label.text = "[FF0000]"+LanUtil.getValue ("211717")+":" + camp1+"[-]";
					camp2Label.text = "[00FF00]"+LanUtil.getValue ("211718")+":" + camp2+"[-]";
				}
			}
			else
			{
				if (camp2Label != null) {
					camp1Label.text = "[FF0000]"+LanUtil.getValue ("211717")+":" + camp1+"[-]";
					camp2Label.text = "[00FF00]"+LanUtil.getValue ("211718")+":" + camp2+"[-]";
				}
			}

			// These widgets are used without null checks, so setData must only run after initUI;
			// the MoraleData setter ensures this.
			progressBar1.setFillAmount(percent1);
			progressBar2.setFillAmount(percent2);

			leftValue.text = camp1+"/"+total;
			rightValue.text = camp2+"/"+total;
		}

		public void showSummoner (int summoner)
		{
			string imageurl = "";

			// Type 1 shows banner 1 and places the effect on the left (x 40) for a camp 1 player
			// or on the right (x 300) otherwise; type 2 does the reverse. Any other type does
			// nothing.
			switch(summoner)
			{
			case 1:
				summonBg1.gameObject.SetActive(true);

				FrameTimerManager.getTimer("mountainKing1").add(4,1,hideImage1);

                if (PlayerData.getInstance().data.camp_id == 1)
                {
                    if (camp1Effect != null)
                    {
                        // The old effect on that side is destroyed first, so each side holds at
                        // most one effect.
                        Object.Destroy(camp1Effect.gameObject);
                        camp1Effect = null;
                    }
                    camp1Effect = UICreate.createEffect(gameObject, UrlManager.ModelPath("GUI_Taiyangdiying", "effects"), 40f, -15f);

                }
                else
                {
                    if (camp2Effect != null)
                    {
                        Object.Destroy(camp2Effect.gameObject);
                        camp2Effect = null;
                    }
                    camp2Effect = UICreate.createEffect(gameObject, UrlManager.ModelPath("GUI_Taiyinhuangmeng", "effects"), 300f, -15f);
                }

				
				break;
			case 2:
				summonBg2.gameObject.SetActive(true);
				FrameTimerManager.getTimer("mountainKing2").add(4,1,hideImage2);

                if (PlayerData.getInstance().data.camp_id == 1)
                {
                    if (camp2Effect != null)
                    {
                        Object.Destroy(camp2Effect.gameObject);
                        camp2Effect = null;
                    }
                    camp2Effect = UICreate.createEffect(gameObject, UrlManager.ModelPath("GUI_Taiyinhuangmeng", "effects"), 300f, -15f);
                }
                else
                {
                    if (camp1Effect != null)
                    {
                        Object.Destroy(camp1Effect.gameObject);
                        camp1Effect = null;
                    }
                    camp1Effect = UICreate.createEffect(gameObject, UrlManager.ModelPath("GUI_Taiyangdiying", "effects"), 40f, -15f);
                }
			
				break;
			}
		}

		void hideImage1()
		{
			// The check covers a hide timer that fires after the banner has been destroyed.
			if(summonBg1!=null)
				summonBg1.gameObject.SetActive(false);
		}

		void hideImage2()
		{
			if(summonBg2!=null)
				summonBg2.gameObject.SetActive(false);
		}



		public void dispose ()
		{
			// The instance check makes a second dispose call do nothing.
			if (instance != null) {
				StopCoroutine("trySetData");
				FrameTimerManager.getTimer("mountainKing").dispose();

				if(campImage!=null)
				{
					campImage.Clean();
				}

				// The resource is removed before the unused assets are unloaded, so its assets are
				// released in the same call.
				LoadManager.getInstance().removeResource(UrlManager.ModelPath("mountainKing","uiatlas"));
				LoadManager.UnloadUnusedAssets();

				GameObject.Destroy(gameObject);
				// Clearing the static reference makes the proxy's null checks treat the panel as
				// closed.
				instance = null;
			}


		}
	}
}
