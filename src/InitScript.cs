/*
 * Restart control for the grid game. Start collects the child sliced sprites named "1" as the
 * cells, and OnGUI shows Globle.lastNum between two localized strings next to a restart button.
 */
using UnityEngine;
using System.Collections.Generic;

public class InitScript : MonoBehaviour
{
    /*每局生成物件*/
    private List<GameObject> arrNum = new List<GameObject>();
    public GameObject plane;
    // Use this for initialization
    void Start()
    {
        UISlicedSprite[] arrS = this.gameObject.GetComponentsInChildren<UISlicedSprite>();
        string sprName = "1";
        foreach (UISlicedSprite sprite in arrS)
        {
            if (sprite.spriteName == sprName)//格子
            {
                arrNum.Add(sprite.gameObject);
            }
        }

    }
    /*重新开始*/
    void OnGUI()
    {
        GUI.Label(new Rect(0, 0, 200, 50), LanUtil.getValue(1074012) + Globle.lastNum + LanUtil.getValue(1074013));
        if (GUI.Button(new Rect(200, 0, 200, 50),LanUtil.getValue(1074014)))
        {
            // The button acts only once Globle.gameOver is set. It restores lastNum to 3,
            // reactivates every cell and clears its RoundGame.isClick, hides the labels and the
            // plane, then clears gameOver.
            if (Globle.gameOver)
            {
                Globle.lastNum = 3;
                GameObject item;
                for (int i = 0, len = arrNum.Count; i < len; i++)//格子
                {
                    item = arrNum[i];
                    item.SetActiveRecursively(true);
                    // Each collected cell must carry a RoundGame component.
                    item.GetComponent<RoundGame>().isClick = false;
                }
                // Only active labels are found, so labels that are already hidden stay hidden.
                UILabel[] arrL = this.gameObject.GetComponentsInChildren<UILabel>();
                for (int i = 0, len = arrL.Length; i < len; i++)//格子
                {
                    UILabel label = arrL[i];
                    label.gameObject.SetActiveRecursively(false);
                }
                plane.SetActiveRecursively(false);
                Globle.gameOver = false;
           }
        }
    }

    // Update is called once per frame
    void Update()
    {
    }
   
}
