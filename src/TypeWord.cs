/*
 * Displays dialogue text in a label, in one of two modes. Vertical mode adds a black panel and
 * scrolls the text upward each frame. Horizontal mode, or text with emoticon parsing, shows the
 * whole text in one frame. setData resets state and starts the line's audio, Update advances the
 * current mode until isEnd, and onOver fires when it finishes. setType must be called before Start
 * because Start builds the layout from type.
 */
using System;
using System.Text.RegularExpressions;
using AssemblyCSharp;
using UnityEngine;

public class TypeWord : MonoBehaviour
{
	public const string HORIZONTAL = "horizontal";	//水平
	public const string VERTICAL = "vertical";		//垂直
	private string type = HORIZONTAL;
	public bool isEnd = true;	//是否停止
	private bool isParse = false;		//是否解析表情
	public UIEventListener.VoidDelegate onOver;
	public UILabel label;
	private UISprite bg,skip;
	private DramaVO drama;
	/// <summary>
	/// Number of frames between scroll steps: 2 for horizontal and 3 for vertical, as set by
	/// setType.
	/// </summary>
	private int delay = 2;
	private int count = 0;
	private int step = 4;
	private int delayTime = 0;
	private int offset = 0;
	private GameObject face;

	protected void Start()
	{
		label = UICreate.createLabel(gameObject,"",0,0,100,30,20);
		label.pivot = UIWidget.Pivot.TopLeft;
		label.overflowMethod = UILabel.Overflow.ClampContent;
		label.SetDimensions(330,150);
		label.depth = 2;
		label.spacingX = 1;
		label.spacingY = 5;
		
		if (type == VERTICAL)
		{
			UIPanel panel = NGUITools.AddChild<UIPanel>(gameObject);
			panel.depth = 21;

			bg = UICreate.createUISprite (gameObject, "black_bg", 0, 0, onClick);
			bg.transform.localScale = new Vector3(Screen.width/GlobalVar.scaleRatio+200, Screen.height/GlobalVar.scaleRatio+200,1);

			bg = UICreate.createUISprite(panel.gameObject,"black_bg",0,0);
			bg.SetDimensions(Screen.width, Screen.height, 1);
			panel.transform.localPosition = new Vector3(0, -360, -1);
			
			label.pivot = UIWidget.Pivot.Top;
			label.text = drama.speak;
			label.alignment = NGUIText.Alignment.Center;
			label.transform.localPosition = new Vector3(0, panel.transform.localPosition.y + bg.height/2, 0);
			// Sets how many frames the vertical scroll runs. For example, with 2 lines, a label y
			// of -100, delay 3 and step 4, count = (30 + 100) * 3 / 4 = 97 frames.
			count = (int)((drama.speak.Split('\n').Length*30/2 - label.transform.localPosition.y))*delay/step;
			label.transform.localScale = new Vector3(1.1f,1.1f,1);
		} else {
			label.transform.localScale = new Vector3(1.1f,1.1f,1);
		}
	}

	/// <summary>
	/// Requires Start to have run, since label is created there. With parsing on, emoticon codes
	/// become sprites and padding before the text is shown.
	/// </summary>
	public void setText(string t)
	{
		if (isParse)
		{
			if(drama == null) drama = new DramaVO();
			drama.speak = t;
			ParseFace();
			label.text = drama.speak;
		} else {
			label.text = t;
		}
	}

	/// <summary>
	/// Stops the previous line's audio and clears the counters and emoticon sprites before starting
	/// the new line.
	/// </summary>
	public void setData(DramaVO data,bool isParse = true)
	{
		if (drama != null && drama.audio != null)
			AudioManager.stop(drama.audio);
		drama = data;
		isEnd = false;
		count = 0;
		offset = 0;
		delayTime = 0;
		if (label != null)
			label.text = "";
		this.isParse = isParse;
		if (face != null)
		{
			UnityEngine.Object.Destroy(face);
			face = null;
		}
		if (data.audio != null)
			AudioManager.playBeginMusic(data.audio,AudioUtil.LEVEL_WINDOW);
	}
	
	public bool isPlaying()
	{
		if (drama != null && drama.audio != null)
		{
			return AudioManager.isPlaying(drama.audio);
		}
		return false;
	}

	public void setType(string t)
	{
		type = t;
		if (type == HORIZONTAL)
		{
			delay = 2;
		} else {
			delay = 3;
		}
	}

	private void onClick(GameObject g)
	{
	}
	
	private void onSkip(GameObject g)
	{
		isEnd = true;
		if (onOver != null)
			onOver(null);
	}

	private void Update()
	{
		if (isEnd)
			return;
		if (isParse)
		{
			word3();
		} else {
			if (type == HORIZONTAL)
				word2();
			else word1();
		}
	}

	//垂直提示文本
	private void word1()
	{
		// Moves the label up by step every delay frames while count is at least 0. The frame that
		// sees a negative count ends the scroll and fires onOver.
		if (count % delay == 0)
		{
			if (count >= 0)
			{
				label.transform.localPosition = new Vector3(0,label.transform.localPosition.y+step,0);
			} else {
				isEnd = true;
				if (onOver != null)
					onOver(gameObject);
			}
		}
		count--;
	}
	
	//水平提示文本
	private void word2()
	{
		label.text = drama.speak;
		isEnd = true;
		if (onOver != null)
			onOver(gameObject);
	}

	/// <summary>
	/// Tries one emoticon or symbol at the current offset, but then always shows the full text and
	/// ends within a single frame.
	/// </summary>
	private void word3()
	{
		if (drama.speak != "" && !CreateFace())
		{
			NGUIText.ParseSymbol(drama.speak,ref offset);
			label.text = drama.speak.Substring(0,++offset);
		}
		label.text = drama.speak;
		isEnd = true;
		if (onOver != null)
			onOver(gameObject);
	}

	private bool CreateFace()
	{
		if (face == null)
		{
			face = UICreate.createGameObject(label.gameObject,0,0,0);
			face.name = "face";
		}
		
		// Matches "/" followed by two digits with the first digit from 0 to 3 and a value of at
		// most 37. For example, "/12" becomes sprite chatEmoticon12.
		if (drama.speak[offset] == '/' && offset + 3 <= drama.speak.Length)
		{
			char c = drama.speak[offset + 1];
			char c2 = drama.speak[offset + 2];
			if (c >= '0' && c <= '3' && c2 >= '0' && c2 <= '9' && int.Parse(""+c+c2) <= 37)
			{
				Regex regex = new Regex("/"+c+c2);
				Vector2 v = label.lastPrintedSize(drama.speak.Substring(0,offset));
				UISprite sprite = UICreate.createUISprite(face,"chatEmoticon"+c+c2,0,0,null,MyUISettings.atlas2);
				sprite.SetDimensions(25,25);
				sprite.depth = 2;
				sprite.pivot = UIWidget.Pivot.TopLeft;
				// The sprite is placed at the printed size of the text before the code: y is 5
				// when that text has no height, otherwise 23 minus its height.
				sprite.transform.localPosition = new Vector3(v.x,v.y==0?5:23-v.y,0);
				// Replaces the first remaining occurrence of the code with five spaces so the
				// label leaves room under the sprite. Offset then skips past the replaced code.
				drama.speak = regex.Replace(drama.speak,"     ",1);
				offset+=3;
				return true;
			}
			else
			{
				return false;
			}
		}
		return false;
	}

	/// <summary>
	/// Scans every position for emoticon codes and leaves offset at the end of the text.
	/// </summary>
	private void ParseFace()
	{
		while (offset < drama.speak.Length)
		{
			CreateFace();
			offset++;
		}
	}

	/// <summary>
	/// Stops the current line's audio so it does not outlive the component.
	/// </summary>
	void OnDestroy()
	{
		if (drama != null && drama.audio != null)
			AudioManager.stop(drama.audio);
	}
}
