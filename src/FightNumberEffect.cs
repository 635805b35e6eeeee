/*
 * Shows a floating combat number built from three children: a type label sprite, a sign sprite and
 * a row of digit sprites. Start builds the children. alert fills them for a value and a type; when
 * alert is called before Start, it stores its arguments and Start replays them at its end.
 * firstMoveEnd then eases the object to a fixed local position with iTween, and returnPool hands
 * the digit sprite back through imgNum.returnPool.
 */
using UnityEngine;
using System.Collections;
using AssemblyCSharp;

public class FightNumberEffect : MonoBehaviour
{
    public const int NUM_WIDTH = 22;		//数字间隙
    public const int SPRITE_DEPTH = 100;

    UISprite typeSprite;
	UISprite flagSprite;
    NumberSprite imgNum;
    int num;
    bool isAdd;
    bool notZero;
    int type;
    private string _spriteName;
    /// <summary>
    /// These are the default placements and the crit placements. For a crit (type 2) the sign moves
    /// from x 0 to 20 and the digits from x 21 to 50, a shift of 20 and 29 units.
    /// </summary>
    Vector3 localPos = new Vector3(-60f, 0,-200f);
    Vector3 localPos2 = new Vector3(21f, 0,-200f);
    Vector3 localPosFlag = new Vector3(0, 0, -200f);
    Vector3 localBaojiPosFlag = new Vector3(20, 0, -200f);
    Vector3 localBaojiPos3 = new Vector3(50, 0, -200f);

    /// <summary>
    /// Size of one digit cell; crit numbers use 26x34 instead of 24x32.
    /// </summary>
    int numW = 24;
    int numH = 32;

    /// <summary>
    /// isCreate is set only once Start has built the children. _needAlert marks a stored alert
    /// call.
    /// </summary>
    bool isCreate = false;
    bool _needAlert = false;

    void Start()
    {
        typeSprite = UICreate.createUISprite(this.gameObject, "baoji", -60, 0);
        typeSprite.depth = SPRITE_DEPTH;

		UIAtlas atlas = MyUISettings.number;

		// The sign comes from the number atlas and starts as r+. Its name is replaced on each
		// alert with a nonzero value.
		flagSprite =  UICreate.createUISprite(this.gameObject,"r+",0,0,null,atlas);
        flagSprite.transform.localPosition = localPosFlag;
		flagSprite.depth = SPRITE_DEPTH;

        imgNum =  UICreate.create<NumberSprite>(this.gameObject, 0, 0, 0);
		imgNum.numWidth = NUM_WIDTH;
		imgNum.transform.rotation = Direction2D.TITLE_RATATION;
		imgNum.SetDepth(SPRITE_DEPTH);

		isCreate = true;

        // Only the last alert made before Start is replayed, since each earlier call overwrote the
        // stored arguments.
        if (_needAlert)
        {
            alert(num, type, _spriteName);
            _needAlert = false;
        }
    }

    public void alert(int num, int type,string spriteName = null)
    {
        if (!isCreate)
        {
            this.num = num;
            this.type = type;
            _spriteName = spriteName;
            _needAlert = true;
        }
        else
        {
            gameObject.SetActive(true);

            // Every call first resets the type label to hidden at localPos. Types 2, 3, 7, 9 and
            // 10 show it again, and type 7 moves it to (-85, -10).
            typeSprite.gameObject.SetActive(false);
            typeSprite.transform.localPosition = localPos;

            isAdd = num > 0 ? true : false;

            notZero = num == 0 ? false : true;

            switch (type)
            {
                case 2:
                    typeSprite.spriteName = "baoji";
                    typeSprite.gameObject.SetActive(true);
                    break;
                case 3:
                    typeSprite.spriteName = "shanbi";
                    typeSprite.gameObject.SetActive(true);
                    break;
                case 7:
                    typeSprite.spriteName = "xingyun";
                    typeSprite.gameObject.SetActive(true);
                    typeSprite.transform.localPosition = new Vector3(-85, -10, 0);
                    break;
                case 9:
                    typeSprite.spriteName = "yuansu";
                    typeSprite.gameObject.SetActive(true);
                    break;
                case 10:
                    typeSprite.spriteName = "petYuansu";
                    typeSprite.gameObject.SetActive(true);
                    break;
                // Other types leave the label hidden; spriteName only changes its sprite name.
                default:
                    if (spriteName != null)
                    {
                        typeSprite.spriteName = spriteName;
                    }
                    break;
            }

            // Crit numbers use a 26x34 cell with a digit spacing of 23; all others use 24x32 with
            // the default spacing of 22.
            if (type == 2)
            {
                imgNum.SetSize(0, 0);
                imgNum.SetSize(numW + 2, numH + 2);
                imgNum.numWidth = 23;
                imgNum.transform.localPosition = localBaojiPos3;
                flagSprite.transform.localPosition = localBaojiPosFlag;
            }
            else
            {
                imgNum.SetSize(0, 0);
                imgNum.SetSize(numW, numH);
                imgNum.numWidth = NUM_WIDTH;
                imgNum.transform.localPosition = localPos2;
                flagSprite.transform.localPosition = localPosFlag;
            }
			
			// The sign sprite name is chosen per type from the add or minus table. At zero it
			// keeps its old name but is hidden just below.
			if ( num > 0)
				flagSprite.spriteName = TextTweenDefine.spriteAdd[type];
			else if ( num < 0)
				flagSprite.spriteName = TextTweenDefine.spriteMinus[type];
			
			flagSprite.MakePixelPerfect();
			typeSprite.MakePixelPerfect();
			
			// A zero value hides the sign and the digits, so for example a dodge (type 3) with 0
			// shows only its label.
			flagSprite.gameObject.SetActive(notZero);
			imgNum.gameObject.SetActive(notZero);
            if (notZero)
            {
                imgNum.prefix = TextTweenDefine.spriteType[type].ToString();

                if (imgNum == null)
                {
                    return;
                }
                // The digits get the absolute value because the sign is its own sprite: -150 shows
                // the minus sprite followed by 150.
                imgNum.setNum(DataUtils.absInt(num));
            }
        }
    }

    public void setAlpha(float a)
    {
    }

    public void firstMoveEnd()
    {
        if (gameObject != null)
        {
            iTween.MoveTo(gameObject, getArgs());
        }
 
    }
    Hashtable tabArgs;
    /// <summary>
    /// The argument table is built once and reused: a 0.5 second easeOutCirc move to local (0, 0,
    /// 110).
    /// </summary>
    Hashtable getArgs()
    {
        
        if (null == tabArgs)
        {
            tabArgs = new Hashtable();
            tabArgs.Add("time", 0.5f);
            tabArgs.Add("easeType", iTween.EaseType.easeOutCirc);
            tabArgs.Add("islocal", true);
			tabArgs.Add("position",new Vector3(0,0,110));

        }
        return tabArgs;
    }

    public void returnPool()
    {
        if (imgNum)
        {
            imgNum.returnPool();
        }

    }
}
