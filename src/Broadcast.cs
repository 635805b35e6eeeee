/*
 * Runs a scrolling announcement ticker. Messages queued with AddBroadcast are shown one at a time
 * in a label that slides from the right edge of a dark strip to its left edge, and each message
 * repeats for a set number of passes before it is dropped. Instance builds the strip under the
 * main UI root on first use: a background sprite, a left-pivoted label and a soft-clipped panel.
 * Start reads the sprite's drawn edges to fix the start and end points that Update scrolls
 * between. The strip hides itself once the queue empties, and Show and AddBroadcast move it
 * between two heights.
 */
using System.Collections.Generic;
using UnityEngine;

public class BroadcastData {
	public string text;
	/// <summary>
	/// Number of complete passes the message makes before Update removes it from the queue.
	/// </summary>
	public int time;
	public string tag;
	public BroadcastData(string text = null , int time = 1 , string tag = null ){
		this.text = text;
		this.time = time;
		this.tag = tag;
	}
}

public class Broadcast : MonoBehaviour {
	/// <summary>
	/// Strip size in pixels; H also serves as the smaller vertical offset below the top-left
	/// anchor.
	/// </summary>
	const int W = 780;
	const int H = 30;
	
	static Broadcast instance;
	public static Broadcast Instance {
		get {
			if( instance == null ){
				GameObject obj = new GameObject("broadcast");
				obj.transform.parent = DataUtils.getMainUIGo.transform;
				// By default the strip sits 85 units below the top-left anchor; Show switches
				// between this offset and H.
				float posY = MainPanel.topLeft.transform.localPosition.y - 85;
				obj.transform.localPosition = new Vector3(0,posY,0);
				obj.transform.localEulerAngles = Vector3.zero;
				obj.transform.localScale = Vector3.one;
	
				UISprite bg = UICreate.createUISprite(obj , "black_bg" , 70 , 0);
				bg.SetDimensions(W,H);
				bg.color = new Color(0f,0f,0f,0.682352948f);

				UILabel label = UICreate.createLabel(obj , "" , 0 , 0 , 100 , H , 20);
				// A left pivot makes the label's x position its left edge, so Update's end test is
				// simply x plus width.
				label.pivot = UIWidget.Pivot.Left;
				label.depth = 1;

				UIPanel panel = obj.AddComponent<UIPanel>();
				panel.clipping = UIDrawCall.Clipping.SoftClip;
				panel.depth = 20;
				// Text shows only inside a 615 by 30 region centred on the object, narrower than
				// the 780-wide background, and fades at the clip edges.
				panel.clipRange = new Vector4(0 , 0 , 615 , 30);
				instance = obj.AddComponent<Broadcast>();
			}
			return instance;
		}
	}

	List<BroadcastData> broadcastList;
	public List<BroadcastData> BroadcastList {
		get{
			// Created lazily, so messages can be queued before Start runs.
			if(broadcastList == null) broadcastList = new List<BroadcastData>();
			return broadcastList;
		}
	}

	UILabel label;
	UISprite sprite;
	Transform lblTran;

 	/// <summary>
 	/// Scroll speed, multiplied by Time.deltaTime so scrolling does not depend on frame rate.
 	/// </summary>
 	public float moveSpeed = 0.3f;
	Vector3 leftPos;
	Vector3 rightPos;

	void Start () {

		if( label == null ) {
			label = GetComponentInChildren<UILabel>();
			lblTran = label.transform;
			label.text = null;
		}
		if( sprite == null ) {
			sprite = GetComponentInChildren<UISprite>();
		}
		Vector3 pos = sprite.transform.localPosition; 
		// drawingDimensions x and z are the sprite's left and right drawn edges. With a centred
		// 780-wide sprite at x 70, leftPos.x is -320 and rightPos.x is 460.
		leftPos = pos + new Vector3(sprite.drawingDimensions.x , 0 , 0);
		rightPos = pos + new Vector3(sprite.drawingDimensions.z , 0 , 0);
	}
	
	void Update () {
		if( BroadcastList.Count < 1 ) return;
		// An empty label means no message is loaded, so the head of the queue is loaded and placed
		// at the right edge.
		if( string.IsNullOrEmpty(label.text) ) {
			label.text = BroadcastList[0].text;
			label.transform.localPosition = rightPos;
		}
		// A pass ends once the label's right edge has moved past the strip's left edge.
		if( lblTran.localPosition.x + label.width < leftPos.x){
			BroadcastData data = BroadcastList[0];
			// Pre-decrement: a time of 2 restarts once, then reaches 0 and is removed. A time of 0
			// or less still shows one pass.
			if( (--data.time) > 0 ){
				label.transform.localPosition = rightPos;
			}else{
				BroadcastList.RemoveAt(0);
				label.text = null;
				// Deactivating the object stops Update; AddBroadcast reactivates it.
				if(BroadcastList.Count < 1) gameObject.SetActive(false);
			}
		}else {
			label.transform.Translate(-label.transform.right * moveSpeed * Time.deltaTime);
		}
	}

	public void AddBroadcast(string text , int time = 1 , string tag = null) {
		gameObject.SetActive(true);
		// The text is passed to LanUtil.StringProfile between an opening colour tag and the
		// closing [-] tag.
		BroadcastList.Add(new BroadcastData(  LanUtil.StringProfile("[fcff09]",text,"[-]") , time , tag));
		// When the icon state is off, the strip moves up to the smaller H offset.
		if(!MainPanel.isShowIconState){
			float posY = MainPanel.topLeft.transform.localPosition.y - H;
			transform.localPosition = new Vector3(0,posY,0);
		}
	}

	public void RemoveBroadcast() {
		BroadcastList.Clear();
		gameObject.SetActive(false);
	}

	/// <summary>
	/// Does nothing before the strip exists. An inactive strip keeps its old position until
	/// AddBroadcast sets one.
	/// </summary>
	public static void Show(bool isShow){
		if(instance == null) return;
		Vector3 localPos = new Vector3(0,MainPanel.topLeft.transform.localPosition.y - (isShow ? 85 : H),0);
		if(instance.gameObject.activeSelf) instance.transform.localPosition = localPos;
	}
}
