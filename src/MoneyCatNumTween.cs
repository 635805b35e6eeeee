/*
 * Animates one rolling column of sprites toward a target number, like an odometer wheel. A caller
 * fills the properties, lays the sprites out with SetSpritePosition, and calls moveDown once Start
 * has created the tween. While the object moves up, Update keeps moving the top sprite to the
 * bottom so the strip never runs out. When the tween ends, finishReset snaps the object back, lays
 * the sprites out around the target, and fires the optional callback half a second later.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class MoneyCatNumTween : MonoBehaviour
{
    public delegate void FinishedCallback();

    private List<Transform> _sprites;
    private float _distance;
    private int _startNum;
    private float _posX;
    private float _moveTime;
    private int _targetNum;

    /// <summary>
    /// Fired once after a finished roll and then cleared by dealyCallBack.
    /// </summary>
    public FinishedCallback callback = null;

    private TweenPosition tweenMove;
    private Transform maxTrans;
    private Transform minTrans;
    /// <summary>
    /// curConst counts the Distance steps Update has already passed; maxIndex is the index of the
    /// current top sprite.
    /// </summary>
    private int curConst = 0;
    private int maxIndex = 0;

    #region properties

    public List<Transform> Sprites
    {
        get
        {
            return _sprites;
        }

        set
        {
            _sprites = value;
        }
    }

    public float Distance
    {
        get
        {
            return _distance;
        }

        set
        {
            _distance = value;
        }
    }

    public int StartNum
    {
        get
        {
            return _startNum;
        }

        set
        {
            _startNum = value;
        }
    }

    public float PosX
    {
        get
        {
            return _posX;
        }

        set
        {
            _posX = value;
        }
    }

    public float MoveTime
    {
        get
        {
            return _moveTime;
        }

        set
        {
            _moveTime = value;
        }
    }

    public int TargetNum
    {
        get
        {
            return _targetNum;
        }

        set
        {
            _targetNum = value;
        }
    }

    #endregion

    void Start()
    {
        // The tween is added here and left disabled, so moveDown depends on Start having run.
        tweenMove = this.gameObject.AddComponent<TweenPosition>();
        tweenMove.enabled = false;
        EventDelegate.Add(tweenMove.onFinished, finishReset);
    }

    public void moveDown()
    {
        if (_targetNum < 0)
        {
            return;
        }

        tweenMove.enabled = true;
        float targetY = 0;
        
        // The roll covers the forward step count, wrapped when the target is below the start, plus
        // Count * MoveTime extra full lengths. With 10 sprites, Distance 30, MoveTime 2, start 7
        // and target 3, this gives (10 - 4) * 30 + 10 * 30 * 2 = 780.
        if ((_targetNum - StartNum) < 0)
        {
            targetY = (_sprites.Count + (_targetNum - StartNum)) * _distance + _sprites.Count * _distance * _moveTime;
        }
        else
        {
            targetY = ((_targetNum - StartNum) * _distance) + _sprites.Count * _distance * _moveTime;
        }
        
        tweenMove.from = transform.localPosition;
        tweenMove.to = new Vector3(_posX, targetY, 0);
        tweenMove.tweenFactor = 0;
        tweenMove.duration = _moveTime;

        // The keyframes run from 0 to 1 with a steep start tangent and a flat end tangent, so the
        // roll starts fast and eases to a stop.
        AnimationCurve animationForwards = new AnimationCurve();
        Keyframe[] framesForwards = new Keyframe[2];
        framesForwards[0] = new Keyframe(0f, 0f);
        framesForwards[0].inTangent = 0f;
        framesForwards[0].outTangent = 1.8f;
        framesForwards[1] = new Keyframe(1f, 1f);
        framesForwards[1].inTangent = 0f;
        framesForwards[1].outTangent = 0f;
        animationForwards = new AnimationCurve(framesForwards);
        AnimationCurve animationBackwards = new AnimationCurve(framesForwards);
        tweenMove.animationCurve = animationBackwards;
        tweenMove.PlayForward();
    }

    private void finishReset()
    {
        // Snapping back to the tween start and laying the sprites out around the target keeps the
        // same number showing while resetting the position for the next roll.
        transform.localPosition = tweenMove.from;
        tweenMove.enabled = false;
        curConst = 0;
        maxIndex = 0;
        SetSpritePosition(_targetNum);
        
        if(callback != null)
         {
               Invoke("dealyCallBack", 0.5f);
         }
    }

    private void dealyCallBack()
    {
         callback();
         callback = null;
         CancelInvoke("dealyCallBack");
    }

    void Update()
    {
        // Each time the rising y passes the next multiple of Distance, the top sprite moves to one
        // Distance below the bottom one and becomes the new bottom. The next index, wrapping to 0,
        // becomes the top.
        if (transform.localPosition.y> _distance * curConst)
        {
            curConst++;
            maxTrans.localPosition = new Vector3(minTrans.localPosition.x, minTrans.localPosition.y - _distance, minTrans.localPosition.z);
            minTrans = maxTrans;

            maxIndex++;
            if (maxIndex >= _sprites.Count)
            {
                maxIndex = 0;
            }
            maxTrans = _sprites[maxIndex];
        }
    }

    void OnDestroy()
    {
         this.CancelInvoke("dealyCallBack");
    }

    /// <summary>
    /// Wraps each offset i - num once into about ±Count/2 and sets y = -offset * Distance, so
    /// sprite num sits at 0. With 10 sprites and num 3, sprite 9 gives 6, which wraps to -4 and
    /// yields y = 4 * Distance. Offsets still out of range are parked at 4 * Distance. The loop
    /// also records the highest and lowest sprites for Update.
    /// </summary>
    public void SetSpritePosition(int num)
    {
        maxTrans = _sprites[0];
        minTrans = _sprites[0];
        for (int i = 0; i < _sprites.Count; i++)
        {
            int times = i - num;
            if (times > _sprites.Count / 2)
            {
                times -= _sprites.Count;
            }

            if (times < -(_sprites.Count / 2))
            {
                times += _sprites.Count;
            }

            if (times <= _sprites.Count / 2 && times >= -(_sprites.Count / 2))
            {
                _sprites[i].localPosition = new Vector3(_sprites[i].localPosition.x, -times * _distance, _sprites[i].localPosition.z);
            }
            else
            {
                _sprites[i].localPosition = new Vector3(_sprites[i].localPosition.x, 4 * _distance, _sprites[i].localPosition.z);
            }


            if (_sprites[i].localPosition.y > maxTrans.localPosition.y)
            {
                maxTrans = _sprites[i];
                maxIndex = i;
            }
            if (_sprites[i].localPosition.y < minTrans.localPosition.y)
            {
                minTrans = _sprites[i];
            }
        }
    }
}
