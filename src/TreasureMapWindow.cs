/*
 * Picture puzzle window for a treasure map. callShow keeps a single instance and hands it a
 * Hashtable with id, counts, state, px and py. setData builds one image per piece from the map id,
 * places the pieces on a grid, and shuffles them when state is 1. The player taps two neighbouring
 * pieces to swap their places. After every swap, checkDone compares each piece with its home cell;
 * once all of them match, it alerts, sends "sFinishTreasureMap" and locks the puzzle. Solved or
 * already finished maps reveal the target coordinates and a button that moves the player toward
 * them.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using AssemblyCSharp;

public class TreasureMapWindow : Window
{
	private static TreasureMapWindow instance;

	private UILabel tipLabel;

	private Button pathBtn;

	private UILabel pathLabel;

	/*
	 * 拼图一
	 */
	private Image firstImage;

	/**
	 * 拼图2
	 */
	private Image secondImage;

	/*
	 *拼图列表
	 */ 
	private List<Image>imageList;

	private UIAtlasSimpleBg titleLabel;

	private UIAtlasSimpleBg winbg;

	/// <summary>
	/// Piece sizes: the nine pair is used when counts is 6 and the four pair otherwise; the gaps
	/// add one unit between pieces.
	/// </summary>
	private int ninePicWidth = 185;

	private int ninePicHeight = 204;

	private int fourPicWidth = 278;

	private int fourPicHeight= 204;

	private UIAtlasSimpleBg geBg;

	private int currentPx;
	
	private int currentPy;
	
	private bool isNine = false;
	
	private int widthGap = 1;
	
	private int heightGap = 1;

	private Hashtable _data;
	
	public TreasureMapWindow ()
	{
	}

	protected override void OnStart ()
	{
		imageList = new List<Image>();
		setWidgetsAreStatic (false);
		initUI ();
	}

	protected void initUI ()
	{
		//大背景版
		setSize(978,510);
		winbg = UICreate.createUIAtlasSimpleBg (imageContain.gameObject,UrlManager.ModuleAtlasPath("treasureMap", "treasureMapBg", "uiatlas"),405,-279,751,434,0.1f);



		pathLabel = UICreate.createLabel (content, "", 0, 0, 100, 30, 20);
		pathLabel.depth = NGUITools.CalculateNextDepth( content );
		pathLabel.name = "pathLabel";
		pathLabel.text = "";
		pathLabel.pivot = UIWidget.Pivot.TopLeft;
		pathLabel.lineWidth = 130;
		pathLabel.transform.localPosition = new Vector3 (625, -245, 0);
		pathLabel.gameObject.SetActive(false);
		pathLabel.depth = 1;

		pathBtn = UICreate.createButton (content, "button", 0, 0, 125, 60, 24);
		pathBtn.setText (LanUtil.getValue (107485));
		pathBtn.setLocation (698, -353);
		pathBtn.setSize (100, 40);
		pathBtn.name = "pathBtn";
		pathBtn.gameObject.SetActive(false);
		pathBtn.onClick = onPathBtnClick;
		pathBtn.setDepth (1);




		// Applies the table that callShow stored in _data when it arrived before the widgets
		// existed.
		setData (_data);
	}

	private void ondoneBtnBtnClick (GameObject btn)
	{

		pathLabel.gameObject.SetActive(true);
		pathBtn.gameObject.SetActive(true);
		// Reveals the route text and button with the target coordinates; setData also calls this
		// for a map whose state is not 1.
		pathLabel.text = string.Format (LanUtil.getValue (107486),currentPx,currentPy);

		FactionUtil.isFinishTreasureShowEffect = true;

		FactionUtil.checkTreasure (currentPx, currentPy);

	}

	private void onDigBtnClick (GameObject btn)
	{
	}

	private void onPathBtnClick (GameObject btn)
	{
		BaseVo vo = new BaseVo ();
		vo.posX = currentPx;
		vo.posY = currentPy;
		// The target is (px, py) in scene 10500. From any other scene, the move is sent to
		// WorldMapUtil.getSpecialExitPoint for that scene instead, with endVo still holding the
		// target.
		vo.sceneId = 10500;
		WorldMapUtil.endVo = vo;
		if(PlayerData.getInstance().data.sceneId == vo.sceneId){
			WorldMapUtil.move(WorldMapUtil.endVo);
		}else{
			WorldMapUtil.move(WorldMapUtil.getSpecialExitPoint(vo.sceneId));
		}
	}

	public void setData (Hashtable table)
	{
		int index =(int) table ["id"];

		int counts =(int) table ["counts"];

		int state =(int)table ["state"];

		currentPx = (int)table ["px"];

		currentPy = (int)table ["py"];

		// State 1 is an unsolved puzzle: the pieces get shuffled and the route stays hidden. Any
		// other state is treated as finished: the pieces are laid at their home cells and the
		// route is shown.
		if (state == 1) {

			isDone = false;
			pathLabel.gameObject.SetActive(false);
			pathBtn.gameObject.SetActive(false);
			isBeigin = true;
		} else {
			//直接弄好
			done ();
			ondoneBtnBtnClick(null);
			isBeigin = false;
		}
		// 6 pieces give a grid of 3 columns and 2 rows with the nine sizes; other counts use 2
		// columns with the four sizes.
		isNine = (counts == 6);
		//背景格子

		if (isNine) {
			// The grid background is created once, so a later setData with a different counts
			// keeps the first one.
			if (geBg == null) 
				geBg = UICreate.createUIAtlasSimpleBg (base.gameObject, UrlManager.ModuleAtlasPath("treasureMap","sixGeBg","uiatlas"),319,-279,561,413,0+0f);
		} else {
			if (geBg == null) 
				geBg = UICreate.createUIAtlasSimpleBg (base.gameObject, UrlManager.ModuleAtlasPath("treasureMap","fourGeBg","uiatlas"),319,-279,561,413,0+0f);
		}
		//左上角坐标为0,0，转换&&excel表里坐标转换
		List<Vector2> posList = new List<Vector2> ();
		for (int i=1; i<=counts; i++) {
			posList.Add( getPosByIndex(i));
		}

		//东西打乱
		if (isBeigin) {
			// The shuffle starts from the reversed order, then makes 10 random swaps. Unity's
			// integer Random.Range excludes its max, so the swap indices run from 0 to j-2 and the
			// last slot keeps what the reversal put there.
			posList.Reverse ();
			int j = posList.Count;
			for (int i=0;i<10;i++){
				int r1 = Random.Range(0 , j-1 );
				int r2 = Random.Range(0 , j-1 );
				posList = getRandom(r1,r2,posList);
			}
		}





		//拼图装备
		foreach (Image old in imageList) {
			GameObject.Destroy(old.gameObject);
		}
		imageList.Clear();
		firstImage = null;
		secondImage = null;
		for (int  i=1; i<=counts; i++) {

			string  url="";
			if(isNine){
				url = UrlManager.GetImagesPath("faction/treasureMap/high/"+index+"/"+i+".png");
				}else{
				url = UrlManager.GetImagesPath("faction/treasureMap/low/"+index+"/"+i+".png");
				}
			// Piece i uses posList[i-1]. imageList stays in piece order, which checkDone relies on
			// to find each piece's home cell.
			Image image = UICreate.createImage(content, url, 0,-10, isNine?ninePicWidth:fourPicWidth, isNine?ninePicHeight:fourPicHeight);
            image.setPivot (UIWidget.Pivot.Left);
			
			image.setLocation((int)posList[i-1].x,(int)posList[i-1].y,0);

			image.onClick = onHeadImageClick;

			image.name = index+"-"+i;

			imageList.Add(image);

		}


	}

	private Vector2 getPosByIndex (int index)
	{
		Vector2 posV2 = new Vector2 ();
		//2*3的列表
		int  w = isNine?3:2;
		// Example with 6 pieces, index 5: column (5-1)%3 = 1 gives x = 179 + 186 = 365, and row
		// (5-1)/3 = 1 gives y = -126 - 205 = -331.
		posV2.x = 179f+(index-1)%w * ( (isNine?ninePicWidth:fourPicWidth)+widthGap);

        posV2.y = -126f - (index - 1) / w * ((isNine ? ninePicHeight : fourPicHeight) + heightGap);

		return posV2;
	}

	private List<Vector2> getRandom (int beginIndex , int endIndex, List<Vector2> pos)
	{
		// Swaps in place and returns the same list; equal indices leave it unchanged.
		if(beginIndex.Equals(endIndex))
			return pos;
		Vector2 begin = pos [beginIndex];
		Vector2 end = pos [endIndex];
		pos [beginIndex] = end;
		pos [endIndex] = begin;
		return pos;
			
	}

	private void onHeadImageClick (GameObject image)
	{
		// Clicks are ignored once the puzzle is solved. Tapping the selected piece again deselects
		// it, and the first pick is highlighted 20 units larger than a piece.
		if (isDone)
						return;
		Image img = image.GetComponent<Image> ();
		if (firstImage != null && firstImage == img) {
			clear();
		} else if (firstImage  == null) {
			firstImage = img;
			FactionUtil.showLightBg ( firstImage.gameObject,true,0,0,-1,(isNine?ninePicWidth: fourPicWidth)+20,(isNine?ninePicHeight: fourPicHeight)+20,2);
		} else if (secondImage == null) {
			secondImage = img;
			swapPicPos ();

		}



	}

	private void swapPicPos ()
	{
		if (firstImage != null && secondImage != null) {
			// A refused pair drops the selection and shows an alert, so the next tap starts a new
			// pair.
			if(!canSwap()){
			clear(); 
				OperateAlert.getInstance().show(LanUtil.getValue(107487));
				return ;
			}
			
			Vector3 fp = firstImage.transform.localPosition;
			Vector3 sp = secondImage.transform.localPosition;
			firstImage.setLocation (sp.x, sp.y, sp.z);
			secondImage.setLocation (fp.x, fp.y, fp.z);
			checkDone();
			clear();
		}
	}

	private void checkDone ()
	{
		int  size = imageList.Count;
		Image img = null;
		int count=0;
		// Stops at the first piece off its home cell, so count equals size only when every piece
		// is home; positions are compared as truncated ints.
		for (int i=0; i<size; i++) {
			Vector2 end = getPosByIndex(i+1);
					img = imageList[i];
					if ((int)end.x == (int)img.transform.localPosition.x && (int)end.y == (int)img.transform.localPosition.y) {
						count ++ ;
					}else{
						break;
					}
		}
		if (count == size) {
			OperateAlert.getInstance().show (LanUtil.getValue(107488));
			AppFacade.getInstance().SendNotification("sFinishTreasureMap");
			done();
		}
	}

	private void done ()
	{
		isDone = true;
		isBeigin = false;
	}
	
	private bool  isDone =false;
	
	private bool  isBeigin =false;

	// 判断两张图片是否能够交换
	private bool canSwap ()
	{
		Vector3 fp = firstImage.transform.localPosition;
		Vector3 sp = secondImage.transform.localPosition;
		// Pieces may swap only when they share a column or a row (within 10 units) and are less
		// than 1.5 pieces apart. With the nine sizes, vertical neighbours are 205 apart (under
		// 306) while pieces two rows apart, at 410, fail; horizontal neighbours are 186 apart
		// (under 277.5).
		if (DataUtils.absFloat(fp.x - sp.x) < 10 && DataUtils.absFloat(fp.y - sp.y) < (isNine?ninePicHeight*1.5:fourPicHeight*1.5)) {
			return true;
		}else if(DataUtils.absFloat(fp.y - sp.y) < 10 && DataUtils.absFloat(fp.x - sp.x) < (isNine?ninePicWidth*1.5:fourPicWidth*1.5)){
			return true;
		}
		return false;
		
}
	
	private void clear ()
	{
		firstImage = null;
		secondImage = null;
		// Turns the selection highlight off.
		FactionUtil.showLightBg (content, false, 0, 0, 0, 200, 200, 0);
	}
		
	public static void callShow (Hashtable data)
	{
		// One window instance is kept and reused across calls.
		if (instance == null) {
			GameObject tip = new GameObject ();
			instance = tip.AddComponent<TreasureMapWindow> ();
			tip.name = "TreasureMapWindow";
			tip.transform.localPosition = new Vector3 (0, 0, -5);
		}
		instance.gameObject.SetActive (true);
		instance.show ();
		// setData runs now only if the widgets exist; otherwise the table waits in _data for
		// initUI.
		if (instance.content != null) {
			instance.setData (data);
		}

		instance._data = data;

	}

	public static void dispose ()
	{
		instance.destroy ();
	}

	public override void destroy ()
	{
		base.destroy ();
	}

	public static void hide ()
	{

		instance.gameObject.SetActive (false);
	}
}
