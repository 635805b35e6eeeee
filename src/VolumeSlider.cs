/*
 * A five-step volume control. Start builds a speaker icon, a caption label, a bar background and a
 * horizontally filled bar, then snaps value to a step. SetValue rounds value down to fifths and
 * can advance one step for a click; going past full volume wraps to zero. At zero the icon
 * switches to the muted image and the label is dimmed. SetText and depth must be set before Start,
 * because CreateChildren reads them only once. destroy calls Clean on the three atlas pieces and
 * drops the references.
 */
using AssemblyCSharp;
using UnityEngine;

public class VolumeSlider : MonoBehaviour
{
    protected UISprite sprite;
    protected UIAtlasUIFilledSprite volumeFg;
    private UIAtlasSimpleBg voiceIcon;
    private int index;

    public float value = 0;

    public int depth = 0;

    private UIAtlasSimpleBg volumeBg;
    private string text = null;
    private UILabel label;
    public void destroy()
    {
        if(sprite != null)
            sprite = null;

        if (volumeFg != null)
        {
            volumeFg.Clean();
            volumeFg = null;
        }
        if (voiceIcon != null)
        {
            voiceIcon.Clean();
            voiceIcon = null;
        }
        if (volumeBg != null)
        {
            volumeBg.Clean();
            volumeBg = null;
        }
    }

    // Use this for initialization
    void Start()
    {
        CreateChildren();
    }

    private void CreateChildren()
    {
        voiceIcon = UICreate.createUIAtlasSimpleBg(gameObject, UrlManager.ModuleAtlasPath("setting", "speaker", "uiatlas"), - 94, 5, 47, 35);
        voiceIcon.setLocation(-94f, 5.3f, 0);
        voiceIcon.setDepth(depth);



        voiceIcon.name = "Icon";

        label = UICreate.createYellowLabel(gameObject, text, -50, -3, 100, 30, 20);
        label.pivot = UIWidget.Pivot.Right;
        label.depth = depth;
        label.transform.localPosition = new Vector3(-130, 5, 0);
        label.name = "label";
        volumeBg = UICreate.createUIAtlasSimpleBg(gameObject, UrlManager.ModuleAtlasPath("setting", "volumeBG", "uiatlas"), 20, 4, 162, 27);
        volumeBg.setLocation(20f, 4.3f, 0);

        volumeBg.name = "VolumeBg";
        volumeBg.setDepth(depth);

        volumeFg = UICreate.createUIAtlasUIFilledSprite(gameObject, UrlManager.ModuleAtlasPath("setting", "volumeFG", "uiatlas"), 20,4,158,23, 0);
        volumeFg.setLocation(20f, 4.3f, 0);
        volumeFg.name = "VolumeFg";
        volumeFg.setFillDirection(UISprite.FillDirection.Horizontal);
        volumeFg.setFillAmount(value);
        // The fill bar sits one depth above the icon, the label and the background.
        volumeFg.setDepth(depth + 1);
        SetValue();
    }

    public void SetValue(bool click = false)
    {
        // value is truncated to a step from 0 to 5: 0.5 * 5 = 2.5 gives 2.
        index = (int)(value * 5);
        if (click)
            index++;
        // A click at step 5 reaches 6 and wraps to 0, so repeated clicks cycle 1, 2, 3, 4, 5, 0
        // (muted).
        if (index >= 6 || index == 0)
        {
            index = 0;
            SetIconEnable(false);
        }
        else
            SetIconEnable(true);
        // value is rewritten to the snapped step, so step 2 gives about 0.4 and the bar fills 40%.
        value = index * (0.2f);

        // volumeFg must already exist, so SetValue works only after CreateChildren has run.
        volumeFg.setFillAmount (value);
       
    }

    public void SetText(string text)
    {
        // The text is read only when the label is created in Start; calls made later do not change
        // the label.
        this.text = text;
    }

    public void SetIconEnable(bool isEnable)
    {
        // Does nothing before the icon is built. label is created in the same pass as voiceIcon,
        // so it is set whenever voiceIcon is.
        if (voiceIcon != null)
        {
            if (isEnable)
            {
                label.color = Color.white;
                voiceIcon.Url = UrlManager.ModuleAtlasPath("setting", "speaker", "uiatlas");
            }  
            else
            {
                label.color = new Color(0.39215687f, 0.22745098f, 0.12156863f);
                voiceIcon.Url = UrlManager.ModuleAtlasPath("setting", "disSpeaker", "uiatlas");
            }
        }
    }

}
