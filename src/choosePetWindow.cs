/*
 * Window listing pets that can be chosen for evolution. OnStart sets Instance, builds backgrounds
 * and a drag list of choosePetItem cells, then starts a coroutine that fills the list. Pets come
 * from petsEvolutionWindow.data502, sorted by force and filtered against the evolution window's
 * bound beasts.
 */
using System.Collections;
using System.Collections.Generic;
using Proto;
using AssemblyCSharp;
using UnityEngine;
public class choosePetWindow : Window
{

	private UISprite spriteBg1;
	private UISprite spriteBg2;
	
	private GameObject myContent;
	private DragList petDragList;
	
	public static choosePetWindow Instance;
	
	
	private GameObject progressLoadingUpGo;
	private List<ToolImage> imageList;
	private static List<object> petID;
	private List<object> toolList;
	
	protected override void OnStart ()
	{
		// Set before base.OnStart so choosePetItem.firme can reach the window.
		Instance = this;	
		base.OnStart ();	
		setSize (width, height);
		setBGStyle ("cellbg1");			
		
		InitUI ();
		
		UpdateDataItem();
	}
	
	void InitUI ()
	{
		// Centres the content in the 544×288 window.
		myContent = UICreate.createGameObject (content, width/2, -1*height/2, 0);
		myContent.gameObject.name = "myContent";
		
		//整个包裹的box
		spriteBg1 = UICreate.createUISprite (myContent, "defaultBaseboard10", 0, 52);
		spriteBg1.SetDimensions (520, 252);
		spriteBg1.depth = 1;
		spriteBg1.gameObject.name = "bg1";
		
		spriteBg2 = UICreate.createUISprite (myContent, "defaultBaseboard6", 0, 52);
		spriteBg2.SetDimensions (498, 234);
		spriteBg2.depth = 2;
		spriteBg2.gameObject.name = "bg2";

		
		InitPackImage();
		updateReaderQ(3410);
	}

	private void InitPackImage ()
	{	
		petDragList = new DragList (this.gameObject, new Vector4 (202, -57, 494, 230), DragList.Vertical, "dragList");
		petDragList.setCell<choosePetItem> (200, 135, 1, 1, 0, 0);
		petDragList.setLocation (67, -87, 0);
		petDragList.setBarVisible (false);
		petDragList.depth = getParentDepth () + 1;
	}
	
	public void UpdateDataItem()
	{
		StartCoroutine(SetData());
	}
	private IEnumerator SetData()
	{
		// Waits one frame before reading data.
		yield return null;
		toolList = new List<object>();

		List<ProtoBaseBeastInfo> petListInfo502 = new List<ProtoBaseBeastInfo>();
		// This is the list held by data502, so the sort below reorders it in place.
		petListInfo502 = petsEvolutionWindow.data502.beast_set;
		// Exchange sort with the highest force first: forces 10, 30, 20 become 30, 20, 10.
		for(int i = 0; i < petListInfo502.Count; i++){
			for(int j = i + 1; j < petListInfo502.Count; j++){
				ProtoBaseBeastInfo temporaryPetInfo;
				if(petListInfo502[i].beast_force < petListInfo502[j].beast_force){
					temporaryPetInfo = petListInfo502[i];
					petListInfo502[i] = petListInfo502[j];
					petListInfo502[j] = temporaryPetInfo;
				}
			}
		}
		
		bool isShow = false;
		// Pets whose beast_id matches any bind_beast in BeastEvolveList are left out.
		for(int i = 0; i < petListInfo502.Count; i++){
			isShow = false;
			for(int j = 0; j < petsEvolutionWindow.instance.BeastEvolveList.Count; j++){
				if(petListInfo502[i].beast_id == petsEvolutionWindow.instance.BeastEvolveList[j].bind_beast){
					isShow = true;
				}
			}
			if(!isShow)toolList.Add (petListInfo502[i]);
		}
		
		petDragList.setListData (toolList);
	}



	
	int width = 544;
	int height = 288;
	public static long petId =0;
	public override void destroy ()
	{
		// Disposes the list before the base teardown, then clears Instance.
		petDragList.dispose ();
		base.destroy ();
		Instance = null;
	}
}
