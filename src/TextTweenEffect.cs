/*
 * Shows floating combat numbers through two layers driven by FrameTimerManager "default". A static
 * queue receives TextTweenVO records from push, keeps at most 60 of them and drains them on a
 * 1-tick timer into each thing's addFightText. An instance's beginTween builds a FightNumberEffect
 * for one hit, picks its style from the type code and starts iTween scale and move tweens. It also
 * tracks the effect in proList with a 30-tick lifetime. onMove counts those lifetimes down and
 * destroys expired effects, and destroy clears everything at once.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using AssemblyCSharp;
public class TextTweenEffect
{
	private static List<TextTweenVO> list = new List<TextTweenVO> ();
    private int proFrame;
    private float thingScale;
    private Vector3 imgScale;
    /// <summary>
    /// NORMAL_SIZE is used for type 8; the other types switch to MIDDLE_SIZE, which currently has
    /// the same value.
    /// </summary>
    public Vector3 NORMAL_SIZE = new Vector3(1.1f, 1.1f, 1.1f);
    public Vector3 MIDDLE_SIZE = new Vector3(1.1f, 1.1f, 1.1f);
    public Vector3 BIG_SIZE = Vector3.one;
    /// <summary>
    /// Move arguments shared by every beginTween: a one second easeOutCirc slide to local (-300, 0,
    /// 0). Only the completion target is swapped per call.
    /// </summary>
    private Hashtable NOT_CRTICAL_ARGS = new Hashtable();
    private float lastTime = 0f;
    public List<HeadTextStruct> proList = new List<HeadTextStruct>();
    private Vector3 timeOutVec3 = new Vector3(-150f, 0f, 0f);

    public TextTweenEffect()
    {
        NOT_CRTICAL_ARGS.Add("time", 1f);
        NOT_CRTICAL_ARGS.Add("islocal", true);
        NOT_CRTICAL_ARGS.Add("easeType", iTween.EaseType.easeOutCirc);
        NOT_CRTICAL_ARGS.Add("position", new Vector3(-300f, 0f, 0f));
    }

    public void beginTween(GameObject go, Transform parent, long id, Vector2 point, int type, int num, string petskillName = null, long attackId = 0L)
    {
        // The go's x scale is stored so the effect's scale can later be divided by it: a go scale
        // of 2 with imgScale 1.1 gives 0.55.
        thingScale = go.transform.localScale.x * 1f;
        FightNumberEffect numberEffect = null;
        numberEffect = UICreate.createByType(go, 0, 0);
        if (numberEffect == null)
        {
            return;
        }
        proFrame = 30;
        numberEffect.transform.parent = parent;
        numberEffect.transform.rotation = Direction2D.TITLE_RATATION;
        imgScale = this.NORMAL_SIZE;
        numberEffect.transform.localPosition = new Vector3(0f, -0.01f, -100f);
        numberEffect.gameObject.transform.localScale = Vector3.one * 1f;
        // Hits from the player's own pet are remapped: type 9 becomes 10 and every other type
        // becomes 4. An attackId of 0 is never remapped.
        if (attackId != 0L && attackId == PlayerData.getInstance().data.petId)
        {
            if (type == 9) type = 10;
            else type = 4;
        }
        // For the damage codes (1, 2, 4, 7, 9, 10) the player's own role always gets style 5, and
        // other targets get the code itself, with the number negated. Code 3 shows 0, code 6 never
        // uses style 5 and code 8 shows a label.
        switch (type)
        {
            case 1:
                imgScale = this.MIDDLE_SIZE;
                if (id == PlayerData.getInstance().data.roleId)
                    numberEffect.alert(-num, 5, null);
                else
                    numberEffect.alert(-num, 1, null);
                proFrame = 30;
                break;
            case 2:
                imgScale = this.MIDDLE_SIZE;
                if (id == PlayerData.getInstance().data.roleId)
                    numberEffect.alert(-num, 5, null);
                else
                    numberEffect.alert(-num, 2, null);
                proFrame = 30;
                break;
            case 3:
                imgScale = this.MIDDLE_SIZE;
                proFrame = 30;
                numberEffect.alert(0, 3, null);
                proFrame = 30;
                break;
            case 4:
                imgScale = this.MIDDLE_SIZE;
                if (id == PlayerData.getInstance().data.roleId)
                    numberEffect.alert(-num, 5, null);
                else
                    numberEffect.alert(-num, 4, null);
                proFrame = 30;
                break;
            case 6:
                imgScale = this.MIDDLE_SIZE;
                numberEffect.alert(-num, 6, null);
                proFrame = 30;
                break;
            case 7:
                imgScale = this.MIDDLE_SIZE;
                if (id == PlayerData.getInstance().data.roleId)
                    numberEffect.alert(-num, 5, null);
                else
                    numberEffect.alert(-num, 7, null);
                proFrame = 30;
                break;
			case 8:
				// Type 8 keeps NORMAL_SIZE and the 30-tick lifetime set before the switch.
				numberEffect.alert(0, 8, id == PlayerData.getInstance().data.roleId ? TextTweenDefine.S_XISHOU_YELLOW : TextTweenDefine.S_XISHOU_GREY);
				break;
            case 9:
                imgScale = this.MIDDLE_SIZE;
                if (id == PlayerData.getInstance().data.roleId)
                    numberEffect.alert(-num, 5, null);
                else
                    numberEffect.alert(-num, 9, null);
                proFrame = 30;
                break;
            case 10:
                imgScale = this.MIDDLE_SIZE;
                if (id == PlayerData.getInstance().data.roleId)
                    numberEffect.alert(-num, 5, null);
                else
                    numberEffect.alert(-num, 10, null);
                proFrame = 30;
                break;
            default:
                // Any other code, including 0 and 5, returns here with the effect already created
                // and parented but never tweened or tracked.
                return;
        }
        numberEffect.transform.localScale = this.imgScale / this.thingScale;
        // Hashtable.Add throws on a duplicate key, and the args table is reused between calls, so
        // the previous completion target is removed first.
        if (this.NOT_CRTICAL_ARGS.Contains("oncompletetarget"))
        {
            this.NOT_CRTICAL_ARGS.Remove("oncompletetarget");
        }
        this.NOT_CRTICAL_ARGS.Add("oncompletetarget", numberEffect.gameObject);
        Hashtable hashtable;
        // Types 9 and 10 start invisible at the origin, pop to 1.5 at 0.5 s and settle to 1 at
        // 0.65 s. Others start at (-150, 0, 0) and pop at 0.2 s and 0.35 s.
        if (type == 9 || type == 10)
        {
            numberEffect.transform.localPosition = UnityEngine.Vector3.zero;
            numberEffect.transform.localScale = UnityEngine.Vector3.zero;
            hashtable = new Hashtable ();
            hashtable.Add("scale", new Vector3(1.5f, 1.5f, 1.5f));
            hashtable.Add("delay", 0.5f);
            hashtable.Add("time", 0.1f);
            iTween.ScaleTo(numberEffect.gameObject, hashtable);
            hashtable = new Hashtable ();
            hashtable.Add("scale", UnityEngine.Vector3.one);
            hashtable.Add("delay", 0.65f);
            hashtable.Add("time", 0.1f);
            iTween.ScaleTo(numberEffect.gameObject, hashtable);
        }
        else
        {
            numberEffect.transform.localPosition = this.timeOutVec3;
            hashtable = new Hashtable ();
            hashtable.Add("scale", new Vector3(1.5f, 1.5f, 1.5f));
            hashtable.Add("delay", 0.2f);
            hashtable.Add("time", 0.1f);
            iTween.ScaleTo(numberEffect.gameObject, hashtable);
            hashtable = new Hashtable ();
            hashtable.Add("scale", UnityEngine.Vector3.one);
            hashtable.Add("delay", 0.35f);
            hashtable.Add("time", 0.1f);
            iTween.ScaleTo(numberEffect.gameObject, hashtable);
        }
        iTween.MoveTo(numberEffect.gameObject, this.NOT_CRTICAL_ARGS);
        // The tick timer is started only when proList is empty, before this entry is added, so one
        // timer serves all tracked effects.
        if (proList.Count == 0)
        {
            FrameTimerManager.getInstance("default").add(1, 0, new FrameTimeItem.OnTick0(onMove), null, -1);
        }
        addTextStruct(id, proFrame, numberEffect);
        lastTime = Time.realtimeSinceStartup * 1000f;
    }

    private void onMove()
    {
        // The loop walks backwards so RemoveAt never shifts an entry that has not been visited
        // yet.
        int i = this.proList.Count;
        while (i > 0)
        {
            HeadTextStruct item = this.proList[i - 1];
            item.frameCount--;
            if (item.frameCount <= 0)
            {
                if (item.numberEff != null)
                {
                    iTween.Stop(item.numberEff.gameObject);
                    item.numberEff.returnPool();
                    UICreate.destroyByType<FightNumberEffect>(item.numberEff);
                }
                this.proList.RemoveAt(i - 1);
            }
            else
            {
                // HeadTextStruct is a struct, so item is a copy and the decremented count must be
                // written back.
                this.proList[i - 1] = item;
            }
            i--;
        }
        // The timer stops once nothing is tracked; the next beginTween restarts it.
        if (proList.Count == 0)
        {
            FrameTimerManager.getInstance("default").remove(new FrameTimeItem.OnTick0(onMove));
        }
    }

    public void destroy()
    {
        // The timer is removed first so onMove cannot run on a half-cleared list.
        FrameTimerManager.getInstance("default").remove(new FrameTimeItem.OnTick0(onMove));
        int i = this.proList.Count;
        while (i > 0)
        {
            HeadTextStruct item = this.proList[i - 1];
            if (item.numberEff != null)
            {
                item.numberEff.returnPool();
                iTween.Stop(item.numberEff.gameObject);
                UICreate.destroyByType<FightNumberEffect>(item.numberEff);
            }
            this.proList.RemoveAt(i - 1);
            i--;
        }
    }

    private void addTextStruct(long tId, int tFrameCount, FightNumberEffect tEffect)
    {
        HeadTextStruct struct2 = new HeadTextStruct();
        this.proList.Add(struct2.initData(tId, tFrameCount, tEffect));
    }
	
	/// <summary>
	/// Oldest records sit at index 0, so pushing a 61st record drops the first one.
	/// </summary>
	public static void push(TextTweenVO tweenVo)
	{
		list.Add (tweenVo);
		//超长时把时间较长的删去
		while (list.Count > 60)
			list.RemoveAt (0);
		// A count of exactly 1 means the queue was empty, so no drain timer is running yet and one
		// is started here.
		if (list.Count == 1)
			FrameTimerManager.getInstance ("default").add (1, 0, new FrameTimeItem.OnTick0(play), null, -1);
	}
	
	private static void play()
	{
		// With 12 queued, the first call leaves 11, which is more than 10, so a second call leaves
		// 10 for the next tick.
		playEffect ();
		//大量数据时当前播放两个
		if (list.Count > 10)
			playEffect ();
	}
	
	private static void playEffect()
	{
		// The drain timer is removed on the first tick that finds the queue empty; the next push
		// restarts it.
		if (list.Count == 0)
		{
			FrameTimerManager.getInstance ("default").remove (new FrameTimeItem.OnTick0(play));
			return;
		}
		
		TextTweenVO vo = list [0];
		list.RemoveAt (0);
		
		vo.thing.addFightText (vo.type, vo.value, vo.attackId);
	}
}

/// <summary>
/// Carries the arguments for a queued ThingPlayer.addFightText call.
/// </summary>
public class TextTweenVO
{
	public ThingPlayer thing;
	public int type;
	public int value;
	public long attackId;
	
	public TextTweenVO(ThingPlayer thing, int type, int value, long attackId)
	{
		this.thing = thing;
		this.type = type;
		this.value = value;
		this.attackId = attackId;
	}
}

/// <summary>
/// Per-effect tracking entry; frameCount is the remaining lifetime in onMove ticks.
/// </summary>
public struct HeadTextStruct
{
    public bool isInit;
    public long id;
    public int frameCount;
    public FightNumberEffect numberEff;

    /// <summary>
    /// Fills this copy, marks it initialised and returns it by value, so callers must store the
    /// returned struct.
    /// </summary>
    public HeadTextStruct initData(long tId, int tFrameCount, FightNumberEffect tEffect)
    {
        this.id = tId;
        this.frameCount = tFrameCount;
        this.numberEff = tEffect;
        this.isInit = true;
        return this;
    }
}
