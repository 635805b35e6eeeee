/*
 * Shows a short crit-rate popup from a Proto81400110 message. init builds a hidden holder with a
 * crit graphic and two digit images. showCritTips then picks the digit images from the rate, pops
 * the holder to 1.5 times scale, moves this object up, and hides it after 0.3 seconds. Every image
 * is tracked in cleanList for dispose.
 */
using UnityEngine;
using System.Collections.Generic;

using Proto;
using PureMVC.Patterns;

public class GodRingCrit : MonoBehaviour
{
    private List<UIAtlasSimpleBg> cleanList = new List<UIAtlasSimpleBg>();
    
    private GameObject crit = null;
    private UIAtlasSimpleBg picNum;
    private UIAtlasSimpleBg picNum2;

    public void init(Proto81400110 msg)
    {
        crit = UICreate.createGameObject(gameObject,770,-373,0);
        crit.name = "crit";
        crit.gameObject.SetActive(false);

        UIAtlasSimpleBg critPic = UICreate.createUIAtlasSimpleBg(crit, UrlManager.ModuleAtlasPath("godRing", "crit", "uiatlas"),0, 0, 1, 1, 0);
        critPic.depth = 10;
        cleanList.Add(critPic);

        picNum = UICreate.createUIAtlasSimpleBg(crit, UrlManager.ModuleAtlasPath("godRing", "crit", "uiatlas"), 100, 0, 1, 1, 0);
        picNum.depth = 10;
        cleanList.Add(picNum);

        picNum2 = UICreate.createUIAtlasSimpleBg(crit, UrlManager.ModuleAtlasPath("godRing", "crit", "uiatlas"), 135, 0, 1, 1, 0);
        picNum2.depth = 10;
        cleanList.Add(picNum2);
        // The second digit stays hidden unless the rate needs two digits.
        picNum2.gameObject.SetActive(false);
        showCritTips(msg);
    }
    internal void showCritTips(Proto81400110 msg)
    {
        crit.SetActive(true);
        // Rates below 10 use one digit image; otherwise the tens and units are split, so 25 shows
        // 2 and 5.
        if (msg.crit_rate < 10)
            picNum.Url = UrlManager.ModuleAtlasPath("godRing", msg.crit_rate.ToString(), "uiatlas");
        else
        {
            picNum.Url = UrlManager.ModuleAtlasPath("godRing", (msg.crit_rate/10).ToString(), "uiatlas");
            picNum2.Url = UrlManager.ModuleAtlasPath("godRing", (msg.crit_rate%10).ToString(), "uiatlas");
            picNum2.gameObject.SetActive(true);
        }
        TweenScale.Begin(crit, 0.25f, 1.5f * Vector3.one);
        iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(0, 150, 0), "time", 0.25f, "islocal", true));
        Invoke("hideCrit", 0.3f);
    }
    /// <summary>
    /// Restores the holder to unit scale and cleans every tracked image through dispose.
    /// </summary>
    private void hideCrit()
    {
        crit.SetActive(false);
        crit.transform.localScale = Vector3.one;
        dispose();
    }

    public void dispose()
    {
        foreach (UIAtlasSimpleBg bg in cleanList)
        {
            bg.Clean();
        }
        cleanList.Clear();
    }
}
