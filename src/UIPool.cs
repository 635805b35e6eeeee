/*
 * Hands out NGUI labels, sprites and buttons from static pools. Each getter takes the oldest
 * pooled item, reparents it to the given object, copies that object's layer and activates it. When
 * the pool is empty, it creates a new component on a fresh object from UICreate. The return
 * methods have empty bodies. init creates one holder object named uiPool and leaves it alone on
 * later calls.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIPool
{
    static List<UILabel> labelPool = new List<UILabel>();
    static List<UISprite> spritePool = new List<UISprite>();
    static List<Button> btnPool = new List<Button>();

    /// <summary>
    /// Scratch references shared by the getters; after a call they still point at the last pooled
    /// item handed out.
    /// </summary>
    static UILabel tempLabel = null;
    static UISprite tempSprite = null;
    static Button tempBtn = null;
    static BoxCollider tempBc = null;
    static UIEventListener tempEvent = null;
    static GameObject parert = null;

    public static void init()
    {
        if (parert == null)
        {
            parert = new GameObject("uiPool");
        }
    }

    /**
     * 返回UILabel
     * */

    public static void retrunUILabel(UILabel label)
    {
    }

    /// <summary>
    /// A pooled label is reset to left alignment but keeps its old local position, because x and y
    /// are used only when a new object is created.
    /// </summary>
    public static UILabel getUILabel(GameObject p, int x = 0, int y = 0)
    {
        if (labelPool.Count > 0)
        {
            tempLabel = labelPool[0];
            // Taking index 0 serves pooled items in the order they were added.
            labelPool.RemoveAt(0);
            tempLabel.transform.parent = p.transform;
            tempLabel.alignment = NGUIText.Alignment.Left;
            tempLabel.gameObject.layer = p.layer;
            tempLabel.gameObject.SetActive(true);
            return tempLabel;
        }
        else
        {
            return UICreate.createGameObject(p, x, y).AddComponent<UILabel>();
        }
    }

    /**
     * 返回UISprite
     * */
    public static void retrunUISprite(UISprite sprite)
    {
    }

    /// <summary>
    /// Unlike the label path, a pooled sprite is also moved to (x, y, 0) inside its new parent.
    /// </summary>
    public static UISprite getUISprite(GameObject p, float x = 0, float y = 0)
    {
        if (spritePool.Count > 0)
        {
            tempSprite = spritePool[0];
            spritePool.RemoveAt(0);
            tempSprite.transform.parent = p.transform;
            tempSprite.gameObject.layer = p.layer;
            tempSprite.gameObject.SetActive(true);
            tempSprite.gameObject.transform.localPosition = new Vector3(x, y, 0);
            return tempSprite;
        }
        else
        {
            return UICreate.createGameObject(p, x, y).AddComponent<UISprite>();
        }
    }

    /*
     * 返回按钮
     * */
    public static void retrunButton(Button btn)
    {
    }

    /// <summary>
    /// A pooled button gets its scale reset to one but keeps its old position, so x and y matter
    /// only for newly created buttons.
    /// </summary>
    public static Button getButton(GameObject p, float x = 0, float y = 0)
    {
        if (btnPool.Count > 0)
        {
            tempBtn = btnPool[0];
            btnPool.RemoveAt(0);
            tempBtn.transform.parent = p.transform;
            tempBtn.gameObject.layer = p.layer;
            tempBtn.gameObject.transform.localScale = Vector3.one;
            tempBtn.gameObject.SetActive(true);
            return tempBtn;
        }
        else
        {
            return UICreate.createGameObject(p, x, y).AddComponent<Button>();
        }
    }

}
