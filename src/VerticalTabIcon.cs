/*
 * Holds the look of one tab button. setData finds the child objects named bg and tabName, styles
 * the label and stores the English title in thisTitleName. changeBg switches between the selected
 * and the normal look. setData must run first, because changeBg uses the references it fills.
 */
using AssemblyCSharp;
using UnityEngine;

public class VerticalTabIcon : MonoBehaviour
{
    public UISprite tabBg;
    public UILabel tabName;
    public string thisTitleName = null;

    public void setData(string titleChineseName, string titleEnglishName)
    {

        tabBg = transform.FindChild("bg").GetComponent<UISprite>();
        tabName = transform.FindChild("tabName").GetComponent<UILabel>();
        tabName.color = Color.white;
        tabName.fontSize = 24;
        tabName.bitmapFont = MyUISettings.font;
        tabName.text = titleChineseName;
        thisTitleName = titleEnglishName;
    }

    public void changeTitleIconSize()
    {
    }

    public void changeTitleIconLocation()
    {
    }

    //修改选择样式
    public void changeBg(bool seleted)
    {
        // The selected look widens the background from 80 to 110, shifts it and raises the font to
        // 26. The normal branch leaves fontSize unchanged, so a tab that was once selected keeps
        // size 26.
        if (seleted)
        {
            tabBg.spriteName = "buttonListSelected";
            tabBg.SetDimensions(110, 70);
            tabBg.transform.localPosition = new Vector3(110, -47);
            tabName.transform.localPosition = new Vector3(63, -15,0);
            tabName.color = Color.white;
            tabName.fontSize = 26;
        }
        else
        {
            tabBg.spriteName = "buttonListNormal";
            tabBg.SetDimensions(80, 70);
            tabBg.transform.localPosition = new Vector3(104, -47);
            tabName.transform.localPosition = new Vector3(70, -15, 0);
            tabName.color = new Color32(218, 198, 162, 255);
        }
    }


    //设置通知
    public void noticeShowOrHide(bool isShow, int noticeNum)
    {
        if (isShow)
        {
        }
        else
        {
        }
    }

    public void obligateShowOrHide(bool isShow, string obligateMsg)
    {
    }
}
