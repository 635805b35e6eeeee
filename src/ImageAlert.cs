/*
 * Shows one image per id near the bottom middle of the screen and fades it out. show creates an
 * alert only when that id is not already shown and keeps it in a static dictionary. create starts
 * a repeating frame timer whose onAlpha lowers the alpha by 0.05 on each tick. After about 20
 * ticks the alpha reaches zero, and destroy removes the timer, the image and the dictionary entry.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 简单的单个图片提示,自动消失,如身份转换
/// </summary>
public class ImageAlert
{
    public bool isShow;
    private string name;
    private Image img;
    private float alpha;
    public int y;
    static Dictionary<string, ImageAlert> dic = new Dictionary<string, ImageAlert>();

    public void create(string id, int posY = 150)
    {
        isShow = true;
        name = id;
        y = posY;
        img = UICreate.create<Image>(DataUtils.getBottomMiddleGo, 0, posY, 0);
        img.Url = UrlManager.GetImagesPath("effect/" + id + ".png");
        img.gameObject.AddComponent<UIPanel>().depth = 20;
        
        alpha = 1;
        FrameTimerManager.getInstance().add(6, 0, onAlpha);
    }

    void onAlpha()
    {
        // The fade is applied to the UITexture on the image's first child.
        UITexture t = img.transform.GetChild(0).transform.GetComponent<UITexture>();
        t.color = new Color(1, 1, 1, alpha);
        alpha -= 0.05f;
        if (alpha <= 0)
            destroy();
    }

    void destroy()
    {
        isShow = false;
        FrameTimerManager.getInstance().remove(onAlpha);

        GameObject.DestroyObject(img.MainTexture);
        if (img != null)
        {
            img.dispose();
            GameObject.Destroy(img);
            img = null;
        }
        dic.Remove(name);
    }

    public static void show(string id, int posY = 150)
    {
        if (!dic.ContainsKey(id))
        {
            dic[id] = new ImageAlert();
            dic[id].create(id, posY);
        }
        //短剑的标签表示施放
        if (id == "duaduan" && dic.ContainsKey("shifang"))
            dic["shifang"].destroy();
    }
}
