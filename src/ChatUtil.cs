/*
 * Turns chat data into NGUI-marked-up text and builds the chat window's GameObject hierarchy
 * entirely in code. The text helpers measure and trim input by display width and strip colour
 * tags. getMsgTitlel turns a ProtoChatInfo into one display line with clickable [url=...] links,
 * and chatColor styles a UILabel by channel. The init* builders create nodes and find each other
 * by object name: initScrollBar needs the "DragPanel" child made by initChatList, and
 * initPrivateContainer needs the "ContantPanel" child from initFriendMsgList plus a sibling
 * "GoTemplate2" from initGoTemplate. The public static fields are process-wide mutable state that
 * any caller can change.
 */
using Proto;
using ProtoBuf.Meta;
using ProtoBuf;
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

using AssemblyCSharp;


/// <summary>
/// Every member is static, so the MonoBehaviour base is never needed for calls on this class; it is
/// used as a namespace of helpers.
/// </summary>
public class ChatUtil : MonoBehaviour
{
	/// <summary>
	/// Default width budget for getFilterStr, in which a CJK ideograph costs 2 and any other
	/// character 1. A limit of 60 therefore allows 30 ideographs or 60 Latin characters.
	/// </summary>
	public const int maxChatLength = 60;
	/// <summary>
	/// Marker placed between a role id and a name inside nameClick link payloads, giving
	/// "&lt;role_id&gt;/%&amp;&lt;name&gt;". getMsgTitlel also inserts it after the first '/' of
	/// channel-4 content.
	/// </summary>
	public const string nameAndIdSign = "%&";

	/// <summary>
	/// Mutable static, so any assignment affects every later reader in the process.
	/// </summary>
	public static int maxChatFace = 10;

	/// <summary>
	/// Shared per-channel counters that start with exactly two keys, both at zero. A lookup of any
	/// other key throws KeyNotFoundException unless that key has been added first.
	/// </summary>
	public static Dictionary<string, int> chatNumDic=new Dictionary<string, int>{
		{"team",0},
		{"faction",0}
	};
	/// <summary>
	/// Non-generic list shared across the process; elements are stored as object, so readers must
	/// cast them.
	/// </summary>
	public static ArrayList itemDetailArr = new ArrayList();
	public static bool isHorn = false;

	/// <summary>
	/// Walks the string one character at a time, adding 2 to a running width for a CJK ideograph
	/// and 1 otherwise. It stops before the first character that would push the width past maxLen,
	/// so a string exactly at the limit is kept whole. Example with maxLen 5 and "ab中文": widths go
	/// 1, 2, 4, then 6, so the result is "ab中". Leading whitespace is dropped and does not count,
	/// because the buffer and width are reset while the buffer is still all whitespace. For
	/// example, "  ab" returns "ab". An empty input returns "".
	/// </summary>
	public static string getFilterStr(string str,int maxLen=maxChatLength)	{
		char[] strArr = str.ToCharArray();
		int strLen = 0;
		string newStr = "";
		for (int i = 0; i < strArr.Length; i++) {
			if(checkStringisChineseReg(strArr[i].ToString())){
				strLen+=2;
			}else{
				strLen++;
			}
			// The check runs before the append, so the character that overflows is never added.
			if(strLen>maxLen){
				break;
			}
			newStr+=strArr[i].ToString();
			// This only triggers while everything collected so far is whitespace. Once a visible
			// character is in, later spaces are kept and counted.
			if(newStr.Trim().Length==0){
				newStr="";
				strLen=0;
				continue;
			}
		}
		return newStr;
	}

	/// <summary>
	/// Removes NGUI colour markup: any [rrggbb] tag with six hex digits, plus the literal tags
	/// "[-]", "[]" and "[ff]". Other bracketed text, such as [url=...], [u] or eight-digit colours,
	/// is left in place. Example: "[ff0000]hi[-]" becomes "hi".
	/// </summary>
	public static string filterColor(string str){
		if(System.Text.RegularExpressions.Regex.IsMatch(str, "\\[[0-9a-fA-F]{6}\\]"))
		{
			str = System.Text.RegularExpressions.Regex.Replace(str, "\\[[0-9a-fA-F]{6}\\]", "");
		}

		str = str.Replace ("[-]", "");
		str = str.Replace ("[]", "");
		str = str.Replace ("[ff]", "");
		return str;
	}

	/// <summary>
	/// The pattern is anchored only at the end, so it is true whenever the string ends with a
	/// character in U+4E00..U+9FBB. getFilterStr only passes single characters, so there it tests
	/// exactly that one character.
	/// </summary>
	public static bool checkStringisChineseReg(string str) {
		return System.Text.RegularExpressions.Regex.IsMatch(str, @"[\u4e00-\u9fbb]+$");
	}

	/// <summary>
	/// Anchored only at the end, so it is true whenever the last character is an ASCII digit. "ab1"
	/// gives true and "1a" gives false.
	/// </summary>
	public static bool checkStringIsNum(string str) {
		return System.Text.RegularExpressions.Regex.IsMatch(str, @"[0-9]+$");
	}


	/// <summary>
	/// Decides whether nextChar may be appended to NowText under a width budget of max. Every
	/// existing character and the new one count 1 if below code 255 and 2 otherwise, which is a
	/// different rule from getFilterStr's ideograph range. It returns the character unchanged when
	/// the total fits, and the '\0' character when it would exceed max. Example with max 4: "ab"
	/// plus '中' gives 2+2=4, so '中' is returned. "ab中" plus 'x' gives 5, so '\0' is returned.
	/// </summary>
	public static char CheckInput(int max, string NowText, char nextChar)
	{    

		int count = 0;
		for(int i = 0;i < NowText.Length;++i){
			count +=  NowText [i] < 255 ? 1 : 2;
		}
		count += nextChar < 255 ? 1 : 2;
		if (count > max) 
			return (char)0;
		return nextChar;
    }

	/// <summary>
	/// Builds one NGUI-markup line for a chat message from its channel, its type and the sender's
	/// name. It also overwrites chatvo.content for voice (type 2), showcase (type 5) and location
	/// (type 7) messages, so the passed object is changed and a second call sees the rewritten
	/// content. Passing type "mini" switches to the lighter colours used by the small chat strip.
	/// </summary>
	public static string getMsgTitlel (ProtoChatInfo chatvo, string type = "")
	{
		int channel = chatvo.channel;
		string titleStr = "";
		// A vip level of 3 yields "vip3"; level 0 yields "".
		string vipStr = chatvo.vip!=0 ? "vip" + chatvo.vip : "";
		string chatName = "";
		// Clickable sender link. For role_id 7 and name "x" it yields
		// "[u][url=nameClick,7/%&x]x[/u]：[/url]". Channel 6 replaces it below with its own format.
		chatName  = "[u][url=nameClick," + chatvo.role_id + "/" + nameAndIdSign + chatvo.name + "]" + chatvo.name + "[/u]：[/url]";
		switch (channel) {
		case 1:
		case 2:
		case 3:
			// Channels 1–3 take their title from consecutive language keys 105100–105102, found by
			// adding the channel number to 105099. The colour depends on whether the mini strip is
			// the target.
			if(type != "mini")
				titleStr = HtmlUtil.Color( LanUtil.getValue(105099+channel),"044d83");
			else
				titleStr = HtmlUtil.Color( LanUtil.getValue(105099+channel),"448df3");
			break;
		// Channel 4 content arrives already formatted. Only the name marker is inserted after the
		// first '/', and the method returns at once, skipping the type rewrites and the name logic
		// below. Content with no '/' is returned unchanged.
		case 4:
			titleStr = chatvo.content;
			int index = titleStr.IndexOf ('/');
			if(index >= 0)
				titleStr = titleStr.Insert (index+1, nameAndIdSign);
			return titleStr;
		case 5:
			// Channel 5 gets a title only for messages that have a sender name and are not for the
			// mini strip.
			if (chatvo.name != "" && type != "mini") {
				titleStr = HtmlUtil.Color ( LanUtil.getValue("105100"),"044d83");
			}
			break;
		case 6:
			break;
		case 10:
			titleStr=HtmlUtil.Color(LanUtil.getValue("【跨服】"),"044d83");
			break;
		default:
			break;
		}

		// 语音
		if (chatvo.type == 2) {
			// Replaces the content with a getVoice link carrying the voice id and channel, with
			// the clip length followed by two apostrophes as the visible text.
			chatvo.content = "[url=getVoice," + chatvo.voice_id + "/" + chatvo.channel + "]" + chatvo.voice_len + "''[/url]";
		}

		// 装备、翅膀、萌宠
		if (chatvo.type == 5) {
			ProtoFlaunt fl = chatvo.flaunt_detail;
			// The showcase item's colour index selects a colour code from ToolUtil.QuasInt. The
			// link's visible text is the item name in brackets, closed by [-].
			chatvo.content = "[url=getFlaunt," + fl.flaunt_id + "]" + "[" + ToolUtil.QuasInt[fl.color] + "]" + "【" + fl.content + "】" + "[-][/url]";
		}

		// 坐标链接
		if (chatvo.type == 7) {
			ProtoFlaunt fl3 = chatvo.flaunt_detail;
			string colorStr1 = type == "mini" ? "[ffffff]" : "[000000]";
			// Location content is expected as "sceneId,x,y". With fewer than three comma-separated
			// parts, loc[1] or loc[2] throws IndexOutOfRangeException.
			string[] loc = fl3.content.Split (new char[]{ ',' });
			bool isSelf = chatvo.role_id == PlayerData.getInstance ().data.roleId;
			// The scene name is looked up under "<sceneId>.name" in the "scene" mini config.
			string sceneName=JsonUtil.getString(ConfigManager.getInstance().getMiniJson("scene"),loc[0]+".name");
			// The phrase uses language key 110735 when the sender is the local player and 110734
			// otherwise, filled with the scene name and the two coordinates.
			string locStr=string.Format(LanUtil.getValue(110734+(isSelf?1:0)),sceneName,loc[1],loc[2]);
			chatvo.content=colorStr1+"[url=locate,"+fl3.content+"]"+locStr+"[-][/url]";
		}

		// Channel 6 uses a timestamped header and joins header and content with the ♈ character
		// instead of using the title and vip prefix.
		if (channel == 6) {
			string time = TimeTransform.getFormatNormalTime (chatvo.time + "");
			// Messages whose sender name equals the local player's nickname get a magenta
			// timestamp link followed by a fixed language string, in place of the name.
			if (chatvo.name == PlayerData.getInstance ().data.nickname) {
				chatName = "[url=nameClick," + chatvo.role_id + "/" + nameAndIdSign + chatvo.name + "][ff00ff][" + time + "] [/url]" + LanUtil.getValue ("105103") + "[-]";
				return chatName + "♈" + chatvo.content;
			} else {
				chatName  = "[url=nameClick," + chatvo.role_id + "/" + nameAndIdSign + chatvo.name + "]" + chatvo.name + "[/url] [" + time + "]"; 
				return chatName + "♈" + chatvo.content;
			}
		}

		// 没有名字则是系统消息
		else if (chatvo.name == "") {
			// An empty name is treated as a system message: only the title, a colour reset (plus
			// black outside the mini strip) and the content are shown.
			string colorStr = type != "mini" ? "[-][000000]" : "[-]";
			return titleStr+colorStr +chatvo.content;
		}

		// 有名字则有昵称
		else if (chatvo.name != "") {
			// Named senders get the title, vip text, a red name link, then a colour reset before
			// the content. A null name also lands here, because null != "" is true.
			string colorStr = type != "mini" ? "[-][000000]" : "[-]";
			return titleStr + vipStr + "[ff0000]" + chatName + colorStr + chatvo.content;
		}

		// 跑马灯
		else if (channel == 5 && type == "mini") {

			return titleStr + vipStr + "[ff0000]" + chatName + "[-]" + chatvo.content;
		}
		else {
			string colorStr = type != "mini" ? "[-][000000]" : "[-]";

			return titleStr + vipStr + "[ff0000]" + chatName + colorStr +chatvo.content;
		}
	}
	
	/// <summary>
	/// Sets the label's vertical gradient: the top is always white and the bottom colour is chosen
	/// by channel. Channel 4 is special: with type "" it prefixes white colour markup to the text
	/// and turns off the text effect; with any other type it returns right after the top colour is
	/// set. The default type "mini" means the final override only applies when a caller passes
	/// another type.
	/// </summary>
	public static void chatColor (UILabel ul, int channel, string type = "mini", string name = "")
	{
		ul.gradientTop = Color.white;
		if (channel == 1) {
			// Channel 1 gets an orange-gold bottom colour of RGB 240,183,61.
			ul.gradientBottom = new Color(240f/255f, 183f/255f, 61f/255f, 255f/255f);	
		} 
		else if (channel == 2) {
			ul.gradientBottom = Color.green;

		}
		else if (channel == 3) {
			// Channel 3 gets a blue bottom colour of RGB 41,136,255.
			ul.gradientBottom = new Color(41f/255f, 136f/255f, 1f/1f, 255f/255f);
		}	
		else if (channel == 4) {
			if(type == ""){
				ul.text = "[ffffff]"+ ul.text;
				ul.effectStyle = UILabel.Effect.None;
			} else{
				return;
			}
		}
		else {
			// Every channel other than 1–4, including 5, 6 and 10, gets a yellow bottom colour.
			ul.gradientBottom = Color.yellow;
		}
		// For named channel 1 or 5 messages outside the mini strip, the gradient is flattened to
		// white and the effect removed, overriding the colour chosen above.
		if ((channel == 1 ||channel == 5) && name != "" && type != "mini") {
			ul.gradientBottom = Color.white;
			ul.effectStyle = UILabel.Effect.None;
		}
	}

	/// <summary>
	/// Builds the small chat strip under parent. The root "miniChatWindow2" holds a child
	/// "miniPanel" with a 340x40 shadow background and a "NewChat" button sprite. The inner panel
	/// is at depth 6 and draws over the root's depth-5 panel. The root's collider is 360x40,
	/// centred at (-44,-96) relative to the root.
	/// </summary>
	public static GameObject initMiniChat (Transform parent)
	{
		GameObject go = new GameObject ();
		go.name = "miniChatWindow2";
		go.transform.parent = parent;	
		go.transform.localScale = Vector3.one;
		go.transform.localPosition = new Vector3 (30, -206, 0);
		go.SetActive (true);

		GameObject miniPanel = new GameObject ();
		miniPanel.name = "miniPanel";
		miniPanel.transform.parent = go.transform;
		miniPanel.transform.localScale = Vector3.one;

		UISlicedSprite uisSprite = UICreate.createUISlicedSprite (miniPanel, "shadowBG", MyUISettings.atlas3, 0, 0, 0, 0);

		uisSprite.SetDimensions (340,40,1);
		uisSprite.name = "shadowBG";
		uisSprite.pivot = UIWidget.Pivot.TopLeft;
		uisSprite.transform.localPosition = new Vector3(-5,19,0);

		UISprite btn_pop = UICreate.createUISprite (miniPanel, "chatPopNormal", 0, 0, null, MyUISettings.atlas2);
		btn_pop.SetDimensions (45, 36, 1);
		btn_pop.name = "NewChat";
		btn_pop.pivot = UIWidget.Pivot.Center;
		btn_pop.transform.localPosition = new Vector3 (-26, -2, -1);
		// The UIEventListener lets callers attach click handlers to this node when they look it up
		// by name.
		btn_pop.gameObject.AddComponent<UIEventListener>();

		// Kinematic, gravity-free rigidbodies are added throughout these builders so physics never
		// moves the UI nodes that carry colliders.
		Rigidbody rigi = miniPanel.AddComponent<Rigidbody> ();
		rigi.isKinematic = true;
		rigi.useGravity = false;
		miniPanel.AddComponent<UIEventListener> ();
		UIPanel panel = miniPanel.AddComponent<UIPanel> ();
		panel.depth = 6;
		

		BoxCollider miniCol = go.AddComponent<BoxCollider>();
		miniCol.size = new UnityEngine.Vector3 (340+20, 40, 1);
		miniCol.center = new UnityEngine.Vector3 (-44, -96, 0);
		Rigidbody miniRigi = go.AddComponent<Rigidbody> ();
		miniRigi.isKinematic = true;
		miniRigi.useGravity = false; 
		go.AddComponent<UIEventListener> ();
		panel = go.AddComponent<UIPanel> ();;
		panel.depth = 5;
		return go;
	}

	// 创建tab选项内容为消息列表的容器，用于承载消息列表
	public static GameObject initAllMsgList ()
	{
		// The returned object has no parent, so the caller must attach it. Its transform values
		// are set while it is still unparented.
		GameObject allMsgList = new GameObject ();

		UIPanel panel = allMsgList.AddComponent<UIPanel> ();
		panel.clipping = UIDrawCall.Clipping.SoftClip;
		panel.clipOffset = new UnityEngine.Vector2(0, -10);
		panel.clipSoftness = new UnityEngine.Vector2(4, 4);
		// Clip range is (centre x, centre y, width, height), giving a 712x298 window centred at
		// (6,-6) with 4-unit soft edges.
		panel.clipRange = new UnityEngine.Vector4 (6, -6, 712, 298);

		UIDraggablePanel draggablePanel = allMsgList.AddComponent<UIDraggablePanel> ();
		// A scale of (0,1,0) allows vertical dragging only; scrollWheelFactor 0 ignores the mouse
		// wheel.
		draggablePanel.scale = new UnityEngine.Vector3 (0, 1, 0);
		draggablePanel.momentumAmount = 35;
		draggablePanel.smoothDragStart = true;
		draggablePanel.restrictWithinPanel = true;
		draggablePanel.relativePositionOnReset = new UnityEngine.Vector2 (0, 0);
		draggablePanel.scrollWheelFactor = 0;
		draggablePanel.dragEffect = UIDraggablePanel.DragEffect.MomentumAndSpring;

		Rigidbody rigi = allMsgList.AddComponent<Rigidbody> ();
		rigi.isKinematic = true;
		rigi.useGravity = false;
		
		panel = allMsgList.AddComponent<UIPanel> ();
		panel.clipping = UIDrawCall.Clipping.SoftClip;
		panel.clipOffset = new UnityEngine.Vector2(0, -10);
		panel.clipSoftness = new UnityEngine.Vector2(4, 4);
		panel.clipRange = new UnityEngine.Vector4 (6, -6, 712, 298);

		allMsgList.name = "allMsgList";
		allMsgList.transform.localScale = Vector3.one;
		allMsgList.transform.localPosition = Vector3.zero;

		return allMsgList;
	}

	// 创建tab选项内容为消息列表的的容器，用于承载消息列表
	public static GameObject initChatList (Transform parent, string name, float centerX, float centerY, float sizeX, float sizeY, float centerPX, float centerPY, float sizePX, float sizePY)
	{
		// 容器
		GameObject go = new GameObject ();
		go.name = name;
		go.transform.parent = parent;
		go.transform.localScale = Vector3.one;
		go.transform.localPosition = Vector3.zero;

		GameObject go2 = new GameObject ();
		go2.name = "DragPanel";
		go2.transform.parent = go.transform;
		go2.transform.localPosition = new Vector3(33,-37,0);
		go2.transform.localScale = Vector3.one;
		Rigidbody rigi = go2.AddComponent<Rigidbody> ();
		rigi.isKinematic = true;
		rigi.useGravity = false;
		BoxCollider panelCol = go2.AddComponent<BoxCollider> ();
		// The collider is as tall as int.MaxValue, about 2.15e9 once stored as a float, with its
		// centre about half that far below. Its top edge lands near y = 192 and it reaches
		// practically without limit downward, so drags anywhere over a long list hit it.
		panelCol.size = new Vector3 (895, 2147483647, 1);
		panelCol.center = new Vector3 (0, -1073741631, 0.1f);

		UIPanel panel = go2.AddComponent<UIPanel> ();
		panel.clipping = UIDrawCall.Clipping.SoftClip;
		panel.clipOffset = new UnityEngine.Vector2(0, 0);
		panel.clipSoftness = new UnityEngine.Vector2(4, 4);
		panel.clipRange = new UnityEngine.Vector4 (centerX, centerY, sizeX, sizeY);
		// Depth 7 puts the scrolling content above the outer container's depth-6 panel.
		panel.depth = 7;

		UIDraggablePanel draggablePanel = go2.AddComponent<UIDraggablePanel> ();
		draggablePanel.scale = new UnityEngine.Vector3 (0, 1, 0);
		draggablePanel.smoothDragStart = true;
		draggablePanel.restrictWithinPanel = true;
		draggablePanel.relativePositionOnReset = new UnityEngine.Vector2 (0, 0);
		draggablePanel.scrollWheelFactor = 0;
		draggablePanel.momentumAmount = 35;
		draggablePanel.dragEffect = UIDraggablePanel.DragEffect.MomentumAndSpring;
		draggablePanel.showScrollBars = UIDraggablePanel.ShowCondition.OnlyIfNeeded;

		// Forwards drags received by this node's collider to the draggable panel so the list
		// scrolls.
		UIDragPanelContents dragPanelContents = go2.AddComponent<UIDragPanelContents> ();
		dragPanelContents.draggablePanel = draggablePanel;

		panel = go.AddComponent<UIPanel> ();
		panel.clipOffset = new UnityEngine.Vector2(0, 0);
		panel.clipSoftness = new UnityEngine.Vector2(4, 4);
		panel.clipRange = new UnityEngine.Vector4 (centerPX, centerPY, sizePX, sizePY);
		panel.depth = 6;

		rigi = go.AddComponent<Rigidbody> ();
		rigi.isKinematic = true;
		rigi.useGravity = false;

		return go;
	}

	// 创建列表的滚动条
	public static GameObject initScrollBar (GameObject parent)
	{
		// Builds a vertical scrollbar under parent at (469,20) and wires it into the
		// UIDraggablePanel on parent's "DragPanel" child. parent must therefore come from
		// initChatList or share its layout; without that child or component, the lookup throws
		// NullReferenceException. It returns parent, not the new scrollbar object.
		GameObject go = new GameObject ();
		go.name = "scrollbar";
		go.transform.parent = parent.transform;
		go.transform.localScale = Vector3.one;
		go.transform.localPosition = new Vector3 (469, 20, 0);
		
		UISlicedSprite background = UICreate.createUISlicedSprite (go, "scrollBar_verticalBgIma", MyUISettings.atlas, 0, 0, 0, 1);
		
		// Background track is 4 wide and foreground thumb 8 wide, both 383 tall and centred on the
		// scrollbar node.
		background.SetDimensions (4, 383, 1);
		background.name = "Background";
		background.pivot = UIWidget.Pivot.Center;
		background.transform.localPosition = Vector3.zero;
	
		UISlicedSprite foreground = UICreate.createUISlicedSprite (go, "ScrollBar_thumbVertical_defaultImage", MyUISettings.atlas, 0, 0, 0, 1);
		
		foreground.SetDimensions (8, 383, 1);
		foreground.name = "Foreground";
		foreground.pivot = UIWidget.Pivot.Center;
		foreground.transform.localPosition = Vector3.zero;
		foreground.depth = 1;
		
		Rigidbody rigi = go.AddComponent<Rigidbody> ();
		rigi.isKinematic = true;
		rigi.useGravity = false;
		
	

		go.AddComponent<UIEventListener> ();
		UIScrollBar scrollBar = go.AddComponent<UIScrollBar> ();
		// The bar starts at the top with a full-length thumb (barSize 1) and alpha 0, so it is
		// fully transparent at creation.
		scrollBar.value = 0f;
		scrollBar.barSize = 1f;
		scrollBar.alpha = 0;
		scrollBar.numberOfSteps = 0;
		scrollBar.foregroundWidget = foreground;
		scrollBar.backgroundWidget = background;
		// Top-to-bottom fill makes value 0 correspond to the top of the list.
		scrollBar.fillDirection = UIProgressBar.FillDirection.TopToBottom;
		if(parent.transform.FindChild("DragPanel").gameObject!=null){
			UIDraggablePanel draggablePanel=parent.transform.FindChild("DragPanel").gameObject.GetComponent<UIDraggablePanel>();
		}
		parent.transform.FindChild ("DragPanel").gameObject.GetComponent<UIDraggablePanel> ().verticalScrollBar=scrollBar;
		return parent;
	}

	// 创建好友消息列
	public static GameObject initFriendMsgList (Transform parent)
	{
		// Builds the friend message area "friendMsgList2". Two empty children are named
		// "ContantPanel" and "ImagePanel", and a red centred label "noticeMsg" sits at (269,-165).
		// initPrivateContainer later finds "ContantPanel" by that exact spelling and builds inside
		// it.
		GameObject friendMsgList = new GameObject ();
		friendMsgList.name = "friendMsgList2";
		friendMsgList.transform.parent = parent;
		friendMsgList.transform.localScale = Vector3.one;
		friendMsgList.transform.localPosition = Vector3.zero;
		
		// 画面
		GameObject panel2 = new GameObject ();
		panel2.transform.parent = friendMsgList.transform;
		panel2.transform.localScale = Vector3.one;
		panel2.transform.localPosition = Vector3.zero;
		
		Rigidbody rigi = panel2.AddComponent<Rigidbody> ();
		rigi.isKinematic = true;
		rigi.useGravity = false;
		panel2.name = "ContantPanel";
		
		// 背景板
		panel2 = new GameObject ();
		panel2.transform.parent = friendMsgList.transform;
		panel2.transform.localScale = Vector3.one;
		panel2.transform.localPosition = Vector3.zero;
		
		rigi = panel2.AddComponent<Rigidbody> ();
		rigi.isKinematic = true;
		rigi.useGravity = false;
		panel2.name = "ImagePanel";
		
		// 提示语
		panel2 = new GameObject ();
		panel2.transform.parent = friendMsgList.transform;
		panel2.transform.localScale = Vector3.one;
		panel2.transform.localPosition = Vector3.zero;
		
		// ResizeFreely lets the notice label grow to fit whatever text is assigned later.
		UILabel noticeMsg = panel2.AddComponent<UILabel> ();
		noticeMsg.font = MyUISettings.font;
		noticeMsg.fontSize = 20;
		noticeMsg.overflowMethod = UILabel.Overflow.ResizeFreely;
		noticeMsg.alignment = NGUIText.Alignment.Automatic;
		noticeMsg.color = new Color32 (255, 0, 0, 255);
		noticeMsg.pivot = UIWidget.Pivot.Center;
		noticeMsg.name = "noticeMsg";
		noticeMsg.transform.localPosition = new Vector3 (269, -165, -2);
		
		rigi = friendMsgList.AddComponent<Rigidbody> ();
		rigi.isKinematic = true;
		rigi.useGravity = false;
		
		UIPanel panel = friendMsgList.AddComponent<UIPanel> ();
		panel.depth = 6;

		return friendMsgList;
	}

	// 样本游戏物体
	public static GameObject initGoTemplate (Transform parent)
	{
		// Builds an inactive template "GoTemplate2" holding a chat label, a pop-up bubble sprite
		// and a small clickable sprite. Because it is inactive, none of it renders in place.
		// initPrivateContainer looks it up by name as a sibling of the friend list and hands it to
		// UnifChatContainer.
		GameObject go = new GameObject ();
		go.name = "GoTemplate2";
		go.transform.parent = parent;
		go.transform.localScale = Vector3.one;
		go.transform.localPosition = Vector3.zero;
		go.SetActive (false);


		UILabel goLabel=UICreate.createLabel(go,"",0,0,100,30,20);
		goLabel.font = MyUISettings.font;
		goLabel.fontSize = 16;
		// ClampContent cuts text that does not fit the label's 100x18 size instead of growing the
		// label.
		goLabel.overflowMethod = UILabel.Overflow.ClampContent;
		goLabel.alignment = NGUIText.Alignment.Automatic;
		goLabel.effectStyle = UILabel.Effect.Outline;
		goLabel.effectColor = new Color (0, 0, 0, 1);
		goLabel.effectDistance = new Vector2 (1, 1);
		goLabel.pivot = UIWidget.Pivot.TopLeft;
		goLabel.depth = 1;
		goLabel.SetDimensions (100, 18);
		goLabel.name = "chatLabel";

		// 弹出框
		UISlicedSprite sprite = UICreate.createUISlicedSprite (go, "otherChatPopp2", MyUISettings.atlas2, 0, 0, 0, 1);
		
		sprite.SetDimensions (43,27,1);
		sprite.name = "chatPop";
		sprite.pivot = UIWidget.Pivot.TopLeft;
		sprite.transform.localPosition = Vector3.zero;
		// The bubble draws at depth 2, above the label's depth 1.
		sprite.depth = 2;
		
		UISprite sendBtn = UICreate.createUISprite (go, "black_bg", 68, -21, null, MyUISettings.atlas);
		sendBtn.SetDimensions (20,21,1);
		sendBtn.name = "chatSprite";
		sendBtn.pivot = UIWidget.Pivot.TopLeft;

		GameObject go2 = sendBtn.gameObject;
		go2.AddComponent<UIEventListener> ();

		// A 1x1x1 collider at the origin on the template root.
		BoxCollider sendBtnBox = go.AddComponent<BoxCollider> ();
		sendBtnBox.size = new Vector3 (1, 1, 1);
		sendBtnBox.center = new Vector3 (0, 0, 0);
		sendBtnBox.transform.localPosition = Vector3.zero;
		return go;
	}
	
	// 输入面板
	public static GameObject initInputPanle (Transform parent)
	{
		// 聊天对话窗口centerpanel
		GameObject inputPanel = new GameObject ();
		inputPanel.name = "inputPanel2";
		inputPanel.transform.parent = parent;
		inputPanel.transform.localScale = Vector3.one;
		inputPanel.transform.localPosition = new Vector3 (12, 66);

		inputPanel.transform.localScale = Vector3.one;

		// 聊天频道选择按钮
		initChooseBtn (inputPanel.transform);

		// 表情面板
		initFacePanel (inputPanel.transform);
		
		// 语音聊天输入框
		initVoiceChatInput (inputPanel.transform);

		// 文字聊天输入框
		initWordChatInput (inputPanel.transform);

		// 喇叭
		initHornBtn (inputPanel.transform);

		UIPanel panel = inputPanel.AddComponent<UIPanel> ();
		panel.depth = 8;
		Rigidbody rigi = inputPanel.AddComponent<Rigidbody> ();
		rigi.useGravity = false;
		rigi.isKinematic = true;
		return inputPanel;
	}

	// 频道选择按钮
	public static GameObject initChooseBtn (Transform parent)
	{
		// Channel chooser button "chooseBtn", created inactive at (436,-308). It stacks a flag
		// icon (depth 1) over a 75x34 background (depth 0).
		GameObject go = new GameObject ();
		go.name = "chooseBtn";
		go.transform.parent = parent;
		go.transform.localPosition = new Vector3 (436,-308,-1);
		go.transform.localScale = Vector3.one;
		go.SetActive (false);
		
		UISprite hornFlag = UICreate.createUISprite (go, "voiceChatFlag", 68, -21, null, MyUISettings.atlas2);
		hornFlag.SetDimensions (16, 26, 1);
		hornFlag.name = "chatFlag";
		hornFlag.depth = 1;
		hornFlag.pivot = UIWidget.Pivot.Center;
		hornFlag.transform.localPosition = Vector3.zero;

		UISlicedSprite background = UICreate.createUISlicedSprite (go, "on_btn_icon", MyUISettings.atlas, 0, 0, 0, 1);
		
		background.SetDimensions (75, 34, 1);
		background.name = "Background";
		background.pivot = UIWidget.Pivot.Center;
		background.transform.localPosition = Vector3.zero;
		background.depth = 0;

		go.AddComponent<UIEventListener> ();
		// UIButton tints the background: white normally, orange on hover, grey when pressed or
		// disabled.
		UIButton btn = go.AddComponent<UIButton> ();
		btn.tweenTarget = background.gameObject;
		btn.normalSprite = "Button_defaultImage";
		btn.defaultColor = new Color (1, 1, 1, 1);
		btn.hover = new Color (248f / 255f, 115f / 255f, 48f / 255f, 255f / 255f);
		btn.pressed = new Color (128f / 255f, 128f / 255f, 128f / 255f, 1f);
		btn.disabledColor = new Color (128f / 255f, 128f / 255f, 128f / 255f, 1f);
		
		Rigidbody rigi = go.AddComponent<Rigidbody> ();
		rigi.useGravity = false;
		rigi.isKinematic = true;
		
		BoxCollider hornCol = go.AddComponent<BoxCollider> ();
		hornCol.center = new Vector3 (-7.6f, 0, -2);
		// The collider is 85x44, wider than the 75x34 background, and its centre is shifted 7.6
		// left.
		hornCol.size = new Vector3 (85, 44, 0);
		
		UIPanel panel = go.AddComponent<UIPanel> ();
		panel.depth = 6;
		return go;
	}

	// 表情面板
	public static GameObject initFacePanel (Transform parent)
	{
		// Inactive emoji panel with a 726x280 board at depth -5. Its panel depth 9 places it above
		// the input bar's depth-8 panel when shown.
		GameObject facePanel = new GameObject ();
		facePanel.name = "facePanel";
		facePanel.transform.parent = parent;
		facePanel.transform.localPosition = new Vector3 (-42,-92,-1);
		facePanel.transform.localScale = Vector3.one;
		facePanel.SetActive (false);
		
		UISprite facebackground = UICreate.createUISprite (facePanel, "chatBoard", -22,-26, null, MyUISettings.atlas2);
		
		facebackground.SetDimensions (726,280, 0);
		facebackground.name = "facebackground";
		facebackground.depth = -5;
		facebackground.pivot = UIWidget.Pivot.Center;
		
		Rigidbody rigi = facePanel.AddComponent<Rigidbody> ();
		rigi.useGravity = false;
		rigi.isKinematic = true;
		UIPanel panel = facePanel.AddComponent<UIPanel> ();
		panel.depth = 9;
		return facePanel;
	}

	public static GameObject initVoiceChatInput (Transform parent)
	{
		// Inactive voice input: a 168x168 "speaking" indicator and a 340x40 "voiceSprite" bar.
		// Only the bar gets a collider (340x44) and a listener, so it is the part that receives
		// input.
		GameObject go = new GameObject ();
		go.name = "voiceChatInput";
		go.transform.parent = parent;
		go.transform.localPosition = new Vector3 (6.7f,15.6f,-1);
		go.transform.localScale = Vector3.one;
		go.SetActive (false);
		
		UISprite speakBtn = UICreate.createUISprite (go, "speakImage", 68,-21, null, MyUISettings.atlas2);
		speakBtn.SetDimensions (168,168, 1);
		speakBtn.name = "speaking";
		speakBtn.depth = 0;
		speakBtn.pivot = UIWidget.Pivot.Center;
		speakBtn.transform.localPosition = new Vector3 (56,-92,-2);
		
		
		UISlicedSprite readyWork = UICreate.createUISlicedSprite (go, "voiceNormal", MyUISettings.atlas2, 0, 0, 0, 0);
		
		readyWork.SetDimensions (340,40, 1);
		readyWork.name = "voiceSprite";
		readyWork.pivot = UIWidget.Pivot.Center;
		readyWork.transform.localPosition = new Vector3 (50,-310,0);

		Rigidbody rigi = go.AddComponent<Rigidbody> ();
		rigi.useGravity = false;
		rigi.isKinematic = true;
		
		GameObject ready_go = readyWork.gameObject;
		ready_go.transform.localScale=Vector3.one;
		BoxCollider boxCol = ready_go.AddComponent<BoxCollider> ();
		boxCol.center = new Vector3 (0,0,0);
		boxCol.size = new Vector3 (340, 44, 1);
		
		ready_go.AddComponent<UIEventListener> ();
		UIPanel panel = go.AddComponent<UIPanel> ();
		panel.depth = 6;
		return go;
	}

	// 文字输入框
	public static GameObject initWordChatInput (Transform parent)
	{
		// Builds the text input row "wordChatInput": a channel label sprite; face, friend and
		// locate buttons at x -228, -397 and -313; a send button from initBgLabel; and the text
		// field from initInput. The row sits at y -308 and its panel uses depth 7.
		GameObject go = new GameObject ();
		go.name = "wordChatInput";
		go.transform.parent = parent;
		go.transform.localPosition = Vector3.zero;
		go.transform.localScale = Vector3.one;
		
		// 世界按钮
		UISprite worldBtn = UICreate.createUISprite (go, "channelWorld", 0, 0,null, MyUISettings.atlas2);
		worldBtn.name = "channel";
		worldBtn.depth = 9;
		worldBtn.pivot = UIWidget.Pivot.Center;
		worldBtn.transform.localPosition = new Vector3 (-124,-308,-2);
		
		initBoxEventSprite (go, "chatFace", "faceBtn", 0, 0, -228, -308, -1);
		initBoxEventSprite (go, "chatFriend", "friendBtn", 0, 0, -397, -308, 0);
		initBoxEventSprite (go, "chatLocate", "locateBtn", 0, 0, -313, -308, 0);
		
		initBgLabel (go.transform, "cht_send", "Background");
		initInput (go.transform);
		Rigidbody rigi = go.AddComponent<Rigidbody> ();
		rigi.useGravity = false;
		rigi.isKinematic = true;
		UIPanel panel = go.AddComponent<UIPanel> ();
		panel.depth = 7;

		return go;
	}

	// 喇叭按钮
	private static GameObject initHornBtn(Transform p)
	{
		// Horn button under p at (441,-308): a 75x34 background at depth 4 with a 74x34 collider,
		// and a "chatHorn" icon child at depth 5. It returns the button object itself.
		UISprite hornBtn = UICreate.createUISprite (p.gameObject, "on_btn_icon", 441,-308, null, null);
		hornBtn.name = "hornBtn";
		hornBtn.depth = 4;
		hornBtn.SetDimensions (75,34);
		BoxCollider horn_boxali = hornBtn.gameObject.AddComponent<BoxCollider> ();
		horn_boxali.size = new Vector3 (74,34, 0);

		UISprite shortFSprite = UICreate.createUISprite (hornBtn.gameObject, "chatHorn", 0,0, null, null);
		shortFSprite.depth = 5;
		return hornBtn.gameObject;	
	}

	/// <summary>
	/// Creates a 75x34 background sprite named name at (goX,goY) under go, with a 74x34 collider
	/// and a centred spName icon one depth above. It returns go, the parent passed in, not the new
	/// button; callers reach the button by name. goZ, centerX and centerY are never read.
	/// </summary>
	public static GameObject initBoxEventSprite (GameObject go, string spName, string name, float centerX, float centerY, float goX, float goY, float goZ)
	{

		UISprite sendBg = UICreate.createUISprite (go, "on_btn_icon", goX, goY, null, null);
		sendBg.name = name;
		sendBg.depth = 4;
		sendBg.SetDimensions (75,34);

		BoxCollider sendBtnBox1 = sendBg.gameObject.AddComponent<BoxCollider> ();
		sendBtnBox1.size = new Vector3 (74,34, 0);

		UISprite channelBorder2 = UICreate.createUISprite (sendBg.gameObject, spName, 0, 0, null, null);
		channelBorder2.pivot = UIWidget.Pivot.Center;
		channelBorder2.depth = 5;

		return go;
	}

	public static GameObject initBgLabel (Transform parent, string spName, string bgName)
	{
		// Creates "sendBtn" at (355,-308): a 75x34 background named bgName at depth 4 with an
		// spName icon at depth 5. The 80x50 collider sits on the root rather than the sprite, with
		// z -0.5 so it is slightly in front of it.
		GameObject go = new GameObject ();
		go.name = "sendBtn";
		go.transform.parent = parent;
		go.transform.localPosition = new Vector3 (355,-308,-1);
		go.transform.localScale = Vector3.one;

		UISprite background = UICreate.createUISprite (go, "on_btn_icon", 0, 0, null, null);
		
		background.depth = 4;
		background.SetDimensions (75, 34);
		background.name = bgName;
		background.pivot = UIWidget.Pivot.Center;
		background.transform.localPosition = Vector3.zero;
		
		UISprite faceBtn = UICreate.createUISprite (background.gameObject, spName, 0, 0, null, null);
		faceBtn.pivot = UIWidget.Pivot.Center;
		faceBtn.depth = 5;
		// 发送

		BoxCollider faceBtnBox = go.AddComponent<BoxCollider> ();
		faceBtnBox.size = new Vector3 (80,50, 0);
		faceBtnBox.center = new Vector3 (0, 0, -0.5f);

		go.AddComponent<UIEventListener> ();
		return go;
	}

	// 创建输入框
	public static GameObject initInput (Transform parent)
	{
		// Builds the text field "Input" at (-116,-308) from a ChannelChange background, a 460x24
		// multi-line label, a 411x29 base board and a UIInput wired to that label.
		GameObject go = new GameObject ();
		go.name = "Input";
		go.transform.parent = parent;
		go.transform.localScale = Vector3.one;
		go.transform.localPosition = new Vector3 (-116, -308, -1);
		UISprite background = UICreate.createUISprite (go, "on_btn_icon", 0, 0, null, null);
		background.SetDimensions (75, 34);
		background.depth = 1;
		background.name = "Background";
		background.pivot = UIWidget.Pivot.Left;
		background.transform.localPosition = new Vector3 (-46, 0, 0);
		// The ChannelChange component is attached to the background sprite rather than to the
		// input root.
		background.gameObject.AddComponent<ChannelChange> ();

		
		UILabel label = UICreate.createLabel (go, "", 0, 0, 280, 24, 20);
		label.font = MyUISettings.font;
		label.fontSize = 20;
		label.overflowMethod = UILabel.Overflow.ClampContent;
		label.alignment = NGUIText.Alignment.Automatic;
		label.effectStyle = UILabel.Effect.None;
		label.depth = 2;
		label.pivot = UIWidget.Pivot.Left;
		label.name = "Label";
		label.SetDimensions (460, 24);
		label.multiLine = true;
		
		label.transform.localPosition = new Vector3 (32, 0, -1);
		// 限制条框
		UISprite BaseBroad = UICreate.createUISprite (go, "defaultBaseboard14", 11, 16, null, MyUISettings.atlas);
		BaseBroad.SetDimensions (411, 29, 0);
		BaseBroad.name = "Sprite";
		BaseBroad.depth = 0;
		BaseBroad.pivot = UIWidget.Pivot.TopLeft;
		BaseBroad.transform.localPosition = new Vector3 (11, 14, 0);
		BoxCollider boxCollider = go.AddComponent<BoxCollider> ();
		// The 470-wide collider centred at x 247 spans roughly x 12 to 482, covering the label
		// that starts at x 32.
		boxCollider.center = new Vector3 (247, 0, 0);
		boxCollider.size = new Vector3 (470, 36, 0);
		
		UIInput inputlabel = go.AddComponent<UIInput> ();
		inputlabel.label = label;
		inputlabel.activeTextColor = new Color (1, 1, 1, 1);
		inputlabel.caretColor = new Color (1, 1, 1, 1);
		inputlabel.selectionColor = new Color (132f / 255f, 223f / 255f, 141f / 255f, 128f / 255f);
		inputlabel.inputType = UIInput.InputType.Standard;
		inputlabel.keyboardType = UIInput.KeyboardType.Default;
		// UIInput caps the entry at 30 characters. This is separate from the width rules in
		// getFilterStr and CheckInput, where an ideograph costs 2.
		inputlabel.characterLimit = 30;

		return go;
	}
	
	// 按钮panel
	public static GameObject initBtnPanel (Transform parent)
	{
		// Builds the top button bar "btnPanel2": a hidden add-faction prompt, a close button,
		// seven tab buttons made by initBgLabel2, and three hidden unread-count badges. Every tab
		// gets a 112x48 collider and a listener, and the bar's panel uses depth 7.
		GameObject go = new GameObject ();
		go.transform.parent = parent;
		go.name = "btnPanel2";
		go.transform.localPosition = new Vector3 (0, 112.7f, -1);
		go.transform.localScale = Vector3.one;

		Rigidbody rigi = go.AddComponent<Rigidbody> ();
		rigi.isKinematic = true;
		rigi.useGravity = false;

		UISprite sendBtn = UICreate.createUISprite (go, "chat_noFamily", 0f, 20f, null, MyUISettings.atlas2);
		sendBtn.name = "addFactionBtn";
		sendBtn.pivot = UIWidget.Pivot.Center;
		sendBtn.depth = 1;
		sendBtn.transform.localPosition = new Vector3 (-7.1f, -105.7f, 0);
		GameObject addFactionBtn = sendBtn.gameObject;
		UISprite label = UICreate.createUISprite (addFactionBtn.gameObject, "chat_joinFamily", 0, -40, null, MyUISettings.atlas2);
		label.name = "noFactionBtn";
		label.pivot = UIWidget.Pivot.Center;
		label.depth = 1;
		
		// The faction prompt starts hidden; its 336x116 collider and listener are still added so
		// it works once shown.
		addFactionBtn.SetActive(false);
		BoxCollider addFactionBtnBox = addFactionBtn.AddComponent<BoxCollider> ();
		addFactionBtnBox.center = new Vector3 (-0.5f, 0, 0);
		addFactionBtnBox.size = new Vector3 (336, 116, 0);
		
		addFactionBtn.AddComponent<UIEventListener> ();
		
		sendBtn = UICreate.createUISprite (go, "close_press", 0, 0, null, MyUISettings.atlas);
		sendBtn.name = "closeBtn";
		sendBtn.pivot = UIWidget.Pivot.Center;
		sendBtn.depth = 0;
		sendBtn.transform.localPosition = new Vector3 (506,128,-1);
		GameObject close_go = sendBtn.gameObject;
		BoxCollider col = close_go.AddComponent<BoxCollider> ();
		col.center = new Vector3 (0.5f,-0.5f, 0);
		// The close button's 70x70 collider is larger than its sprite, which widens its click
		// area.
		col.size = new Vector3 (70, 70, 1);


		
		close_go.AddComponent<UIEventListener> ();
		// 标签
		GameObject tab_go = initBgLabel2 (go.transform, "AllBtn", "tab_selected", 1120, 480, null, 0, LanUtil.getValue("105110"), 20, 0, -4, 42, 18, 1);
		BoxCollider tabAllBtnCol = tab_go.AddComponent<BoxCollider> ();
		tabAllBtnCol.center = new Vector3 (0, 0, -0.5f);
		tabAllBtnCol.size = new Vector3 (112, 48, 10);
		tab_go.AddComponent<UIEventListener>();
		tab_go.transform.localPosition = new Vector3(-362,68,0);

		tab_go = initBgLabel2 (go.transform, "FriendBtn", "tab_normal", 112, 44, null, 0, LanUtil.getValue("105105"), 20, 0, -4, 42, 18, 1);
		BoxCollider tabFriendBtnCol = tab_go.AddComponent<BoxCollider> ();
		tabFriendBtnCol.center = new Vector3 (0, 0, -0.5f);
		tabFriendBtnCol.size = new Vector3 (112, 48, 10);
		tab_go.AddComponent<UIEventListener>();
		tab_go.transform.localPosition = new Vector3(292,68,0);
		
		tab_go = initBgLabel2 (go.transform, "CrossBtn", "tab_normal", 112, 44, null, 0, LanUtil.getValue("跨 服"), 20, 0, -4, 42, 18, 1);
		BoxCollider tabCrossBtn = tab_go.AddComponent<BoxCollider> ();
		tabCrossBtn.center = new Vector3 (0, 0, -0.5f);
		tabCrossBtn.size = new Vector3 (112, 48, 10);
		tab_go.transform.localPosition = new Vector3(-231, 68, 0);
		tab_go.AddComponent<UIEventListener> ();
		
		tab_go = initBgLabel2 (go.transform, "SysBtn", "tab_normal", 112, 44, null, 0, LanUtil.getValue("105106"), 20, 0, -4, 42, 18, 1);
		BoxCollider sysBtn = tab_go.AddComponent<BoxCollider> ();
		sysBtn.center = new Vector3 (0, 0, -0.5f);
		sysBtn.size = new Vector3 (112, 48, 10);
		tab_go.transform.localPosition = new Vector3(162,68,0);
		tab_go.AddComponent<UIEventListener>();
		
		tab_go = initBgLabel2 (go.transform, "TeamBtn", "tab_normal", 112, 44, null, 0, LanUtil.getValue("105107"), 20, 0, -4, 42, 18, 1);
		BoxCollider teamBtn = tab_go.AddComponent<BoxCollider> ();
		teamBtn.center = new Vector3 (0, 0, -0.5f);
		teamBtn.size = new Vector3 (112, 48, 10);
		tab_go.transform.localPosition = new Vector3(-100,68,0);
		tab_go.AddComponent<UIEventListener>();
		
		tab_go = initBgLabel2 (go.transform, "UnifBtn", "tab_normal", 112, 44, null, 0, LanUtil.getValue("105108"), 20, 0, -4, 42, 18, 1);
		BoxCollider unifBtn = tab_go.AddComponent<BoxCollider> ();
		unifBtn.center = new Vector3 (0, 0, -0.5f);
		unifBtn.size = new Vector3 (112, 48, 10);
		tab_go.transform.localPosition = new Vector3(31,68,0);
		tab_go.AddComponent<UIEventListener>();
		
		tab_go = initBgLabel2 (go.transform, "WorldBtn", "tab_normal", 112, 39, null, 0, LanUtil.getValue("105109"), 20, 0, -4, 42, 18, 1);
		BoxCollider tabWorldBtn = tab_go.AddComponent<BoxCollider> ();
		tabWorldBtn.center = new Vector3 (0, 0, -0.5f);
		tabWorldBtn.size = new Vector3 (112, 48, 10);
		tab_go.transform.localPosition = new Vector3(-231,68,0);
		tab_go.AddComponent<UIEventListener>();



		//消息提示红点 聊天
		tab_go = initBgLabel2 (go.transform, "messageMark", "numBg", 22, 20, null, 1, "99", 16, 1, -3, 18, 16, 2);
		tab_go.transform.localPosition = new Vector3(335,85,0);
		tab_go.SetActive(false);
		if (tab_go.GetComponent<MessageMark>() == null) {
			tab_go.AddComponent<MessageMark>();
		}



		//消息提示红点 师徒
		tab_go = initBgLabel2 (go.transform, "teamMessageMark", "numBg", 20, 20, null, 1, "8", 16, 0, 0, 18, 16, 2);
		tab_go.transform.localPosition = new Vector3(-55,85,0);
		tab_go.SetActive(false);
		if (tab_go.GetComponent<MessageMark>() == null) {
			tab_go.AddComponent<MessageMark>();
		}

		//消息提示红点 门派
		tab_go = initBgLabel2 (go.transform, "unifMessageMark", "numBg", 20, 20, null, 1, "99", 16, 0, 0, 18, 16, 0);
		tab_go.transform.localPosition = new Vector3(75,85,0);
		tab_go.SetActive(false);
		if (tab_go.GetComponent<MessageMark>() == null) {
			tab_go.AddComponent<MessageMark>();
		}
				

		UIPanel panel = go.AddComponent<UIPanel> ();
		panel.depth = 7;
		return go;
	}

	/// <summary>
	/// Creates goName under parent with a centred sliced background (w x h, at depth) and a centred
	/// label showing label. A null atlas falls back to MyUISettings.atlas. fontSize overrides the
	/// 20 passed to createLabel.
	/// </summary>
	public static GameObject initBgLabel2 (Transform parent, string goName, string spName, float w, float h, UIAtlas atlas, int depth, string label, int fontSize = 18, int labelX = 0, int labelY = -1, int labelW = 42, int labelH = 18, int labelDepth = 1)
	{
		if (atlas == null)
		{
			atlas = MyUISettings.atlas;
		}
		GameObject go = new GameObject ();
		go.name = goName;
		go.transform.parent = parent;
		go.transform.localScale = Vector3.one;
		
		UISlicedSprite background = UICreate.createUISlicedSprite (go, spName, atlas, 0, 0, 0, depth);
		
		background.SetDimensions (w,h, 1);
		background.name = "Background";
		background.pivot = UIWidget.Pivot.Center;
		background.transform.localPosition = Vector3.zero;
		
		UILabel label2 = UICreate.createLabel (go, label, labelX, labelY, labelW,labelH, 20);
		label2.font = MyUISettings.font;
		label2.fontSize = fontSize;
		label2.overflowMethod = UILabel.Overflow.ResizeFreely;
		label2.alignment = NGUIText.Alignment.Automatic;
		label2.effectStyle = UILabel.Effect.None;
		label2.depth = labelDepth;
		label2.pivot = UIWidget.Pivot.Center;
		label2.name = "Label";
		// The label is reset to the node's origin after creation, overriding any placement
		// createLabel made from labelX and labelY.
		label2.transform.localPosition = Vector3.zero;
		
		return go;
	}


	public static GameObject initChatwindow (Transform parent)
	{
		// Empty chat window root "chatwindow2" with a depth-5 panel. It is deactivated only after
		// its components are added.
		GameObject go = new GameObject ();
		go.name = "chatwindow2";
		go.transform.parent = parent;
		go.transform.localPosition = Vector3.zero;
		go.transform.localScale = Vector3.one;

		Rigidbody rigi = go.AddComponent<Rigidbody> ();
		rigi.useGravity = false;
		rigi.isKinematic = true;

		UIPanel panel = go.AddComponent<UIPanel> ();
		panel.depth = 5;
		go.SetActive (false);

		return go;
	}

	public static GameObject initChatPrefab (Transform parent)
	{
		// Root "chatwindow" with a unit collider, positioned near the bottom of the screen, then
		// given a ChatWindow component.
		GameObject go = new GameObject ();
		go.name = "chatwindow";
		go.transform.parent = parent;

		Rigidbody rigi = go.AddComponent<Rigidbody> ();
		rigi.useGravity = false;
		rigi.isKinematic = true;

		BoxCollider chatwindowBox = go.AddComponent<BoxCollider> ();
		chatwindowBox.center = Vector3.zero;
		chatwindowBox.size = Vector3.one;
			
			
		go.transform.localPosition = new Vector3 (-1.3f, 0, 0);
		go.transform.localScale = Vector3.one;

		// This second assignment replaces the earlier position. The y is half the screen height
		// divided by GlobalVar.scaleRatio, negated, plus 10. For example, a 720-pixel-high screen
		// with scaleRatio 1 gives y = -350.
		go.transform.localPosition = new Vector3 (0, -Screen.height / (2f * GlobalVar.scaleRatio) + 10f, -1.9f);
		go.transform.localScale = Vector3.one;

		// If the object is active, Unity runs ChatWindow's Awake during this call, so the
		// rigidbody, collider and final position are already set when it runs.
		go.AddComponent<ChatWindow> ();
		return go;
	}

	// 私聊tab窗口
	public static GameObject initPrivateChat (GameObject pGo, string name, float posx, float posy, float posz)
	{
		// Builds one private-chat tab under pGo at (posx,posy,posz), copying pGo's layer. The tab
		// has a 79x45 top-left background, a shrink-to-fit name label and a hidden unread badge. A
		// PrivateChatTabPre component is added last.
		GameObject go = new GameObject ();
		go.transform.parent = pGo.transform;
		go.layer = pGo.layer;
		go.name = name;
		go.transform.localScale = Vector3.one;
		go.transform.localPosition = new Vector3 (posx, posy, posz);
		
		UISprite background = UICreate.createUISprite (go, "buttonListNormal", 0, 0, null, MyUISettings.atlas);
		background.SetDimensions (79,45, 1);
		background.name = "backGround";
		background.pivot = UIWidget.Pivot.TopLeft;
		background.transform.localPosition = Vector3.zero;
		

		UILabel label = UICreate.createLabel (go, "", 0, 0, 100, 30, 20);
		label.name = "Label";
		label.font = MyUISettings.font;
		label.effectStyle = UILabel.Effect.None;
		label.color = new Color32 (236, 216, 180, 255);
		label.effectDistance = new Vector2 (1, 1);
		label.multiLine = false;
		// ShrinkContent scales long names down to fit the 80x30 label instead of cutting them.
		label.overflowMethod = UILabel.Overflow.ShrinkContent;
		label.SetDimensions (80, 30);
		label.depth = 2;
		label.fontSize = 22;
		label.pivot = UIWidget.Pivot.Center;
		label.transform.localPosition = new Vector3 (35, -29);

		GameObject messageMark = initBgLabel2 (go.transform, "messageMark",
		                                      "numBg",
		                                      22,
		                                      20,
		                                      null, 1, 
		                                      "99", 16, 1, -3, 18, 16, 2);
		messageMark.SetActive (false);
		messageMark.name = "messageMark";
		messageMark.transform.localPosition = new Vector3(62,-10,0);
		messageMark.transform.localScale = Vector3.one;
		if (messageMark.GetComponent<MessageMark> () == null) {
			messageMark.AddComponent<MessageMark> ();
		}
		
		BoxCollider sendBtnBox = go.AddComponent<BoxCollider> ();
		// With the background pivoted top-left, a 75x40 collider centred at (38,-20) covers about
		// x 0.5–75.5 and y 0 to -40, the upper part of the 79x45 sprite.
		sendBtnBox.center = new Vector3 (38,-20,0);
		sendBtnBox.size = new Vector3 (75,40, 1);

		go.AddComponent<PrivateChatTabPre>();
		return go;
	}

	// 容器
	public static GameObject initPrivateContainer (Transform transform)
	{
		// transform must have a child named "ContantPanel", as made by initFriendMsgList. If it
		// does not, panel is null and reading its layer below throws NullReferenceException.
		Transform panel = transform.FindChild ("ContantPanel");

		// Builds a private-conversation view inside "ContantPanel": a 573x36 title bar, a close
		// button, a centred title label "dialogueLab" and a clipped, vertically draggable
		// "privateChatDragPanel". It ends by wiring a UnifChatContainer to that drag panel and to
		// the "GoTemplate2" sibling.
		GameObject centerPanel = new GameObject ();
		centerPanel.transform.parent = panel;
		centerPanel.transform.localScale = Vector3.one;
		centerPanel.transform.localPosition = new Vector3 (-353,135,0);
		centerPanel.layer = panel.gameObject.layer;

		UISlicedSprite commonBg = UICreate.createUISlicedSprite (centerPanel, "titleBg7", MyUISettings.atlas, 0, 0, -0.01f, 0);
		commonBg.name = "bg";
		commonBg.SetDimensions (573,36);
		commonBg.pivot = UIWidget.Pivot.Center;
		commonBg.transform.localScale = Vector3.one;
		// -170 + 168 gives y -2, so the title bar and the label at (377,-2) share one row.
		commonBg.transform.localPosition = new Vector3(380, -170 + 168, 0);

		UISlicedSprite closeBtn = UICreate.createUISlicedSprite (centerPanel, "close_press", MyUISettings.atlas, 0, 0, -0.01f, 0);
		closeBtn.name = "closeBtn";
		closeBtn.SetDimensions (40,40);
		closeBtn.pivot = UIWidget.Pivot.TopLeft;
		closeBtn.transform.localScale = Vector3.one;
		closeBtn.transform.localPosition = new Vector3(560,17,0);

		GameObject go = closeBtn.gameObject;
		go.AddComponent<UIEventListener> ();

		BoxCollider col = go.AddComponent<BoxCollider> ();
		col.center = new Vector3 (20,-20,0);
		col.size = new Vector3 (40, 40, 0);

		UILabel label = UICreate.createLabel (centerPanel, "", -194 + 571, -2, 500, 20, 20);
		label.name = "dialogueLab";
		label.font = MyUISettings.font;
		label.overflowMethod = UILabel.Overflow.ResizeFreely;
		label.alignment = NGUIText.Alignment.Automatic;
		label.effectStyle = UILabel.Effect.None;
		label.pivot = UIWidget.Pivot.Center;
		label.transform.localPosition = new Vector3(377, -170 + 168, -1);

		GameObject go2 = new GameObject ();
		go2.name = "privateChatDragPanel";
		go2.transform.parent = centerPanel.transform;
		go2.layer = centerPanel.layer;
		go2.transform.localScale = Vector3.one;
		go2.transform.localPosition = new Vector3 (383, -174, 0);
		
		UIPanel panel2 = go2.AddComponent<UIPanel> ();
		panel2.depth = 8;
		panel2.clipping = UIDrawCall.Clipping.SoftClip;
		panel2.clipSoftness = new Vector2 (5, 5);
		panel2.clipOffset = new Vector2 (0, 0);
		// The clip window is 896x308, placed relative to the drag panel at (383,-174).
		panel2.baseClipRegion = new Vector4 (-3, 0, 896, 308);
		
		BoxCollider panel2Box = go2.AddComponent<BoxCollider> ();
		panel2Box.center = new Vector3 (0, -1.0737416E+09f, 0.1f);
		// As in initChatList, this collider is about 2.15e9 tall and centred about half that far
		// down. Its top edge sits within a few hundred units above the drag panel's origin, and it
		// reaches effectively without limit below for drag input.
		panel2Box.size = new Vector3 (902, 2.1474836E+09f, 1f);

		UIDraggablePanel draggablePanel = go2.AddComponent<UIDraggablePanel> ();
		draggablePanel.scale = new Vector3 (0, 1, 0);
		draggablePanel.smoothDragStart = true;
		draggablePanel.restrictWithinPanel = true;
		draggablePanel.relativePositionOnReset = new Vector2 (0, 0);
		draggablePanel.scrollWheelFactor = 0;
		draggablePanel.momentumAmount = 35;
		draggablePanel.dragEffect = UIDraggablePanel.DragEffect.MomentumAndSpring;
		draggablePanel.showScrollBars = UIDraggablePanel.ShowCondition.OnlyIfNeeded;
		UIDragPanelContents dragPanelContents = go2.AddComponent<UIDragPanelContents> ();
		dragPanelContents.draggablePanel = draggablePanel;

		UnifChatContainer chatContainer = centerPanel.AddComponent<UnifChatContainer> ();
		// GoTemplate2 is looked up on transform.parent, so the template must be a sibling of the
		// object passed in. If it is not found, GoTemplate receives null.
		chatContainer.GoTemplate = transform.parent.FindChild ("GoTemplate2");
		chatContainer.DragPanel = go2;
		
		return centerPanel;
	}
}
