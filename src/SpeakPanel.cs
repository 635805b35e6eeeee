/*
 * Shows a timed speech bubble above a scene object: callers set ID, time and text, then call Init,
 * which picks the host from the first two digits of ID, builds a background and label, and
 * schedules DelayDestroy on the default frame timer.
 */
using UnityEngine;
using AssemblyCSharp;
using Proto;
public class SpeakPanel
{
    private GameObject speakObj;
    private ThingPlayer thingPlayer;

    public long ID;
    public int time;
    public string text;

    private bool isGet;
    /// <summary>
    /// 初始化数据;
    /// </summary>
    public void Init()
    {

        // IDs starting with "50" are things from ThingUtil; nothing is built while the thing is
        // missing or not fully initialized.
        if (ID.ToString().Substring(0, 2).Equals("50"))
        {
            thingPlayer = ThingUtil.getThingById(ID);
            if (thingPlayer == null || thingPlayer.isInitComplete == false) return;
            speakObj = UICreate.createGameObject(thingPlayer.self.transform.Find("root/name/Label").gameObject,50, -222, 0);
        }
        else if (ID.ToString().Substring(0, 2).Equals("59"))
        {
            // IDs starting with "59" are matched against the buff list; the first buff with that
            // id hosts the bubble.
            for (int i = 0; i < EffectManager.getInstance().BufArr.Count;i++ )
            {
                BaseBuff Buf = EffectManager.getInstance().BufArr[i];
                if (Buf.id == ID)
                {
                    speakObj = UICreate.createGameObject(Buf.avatar.gameObject, 0, 0, 0);
                    speakObj.transform.rotation = Direction2D.TITLE_RATATION;
                    break;
                }
            }
        }
     
        // With no host, nothing is built and no destroy timer is registered.
        if (speakObj == null) return;
        speakObj.AddComponent<UIPanel>().depth = 2;

        UISprite bg = UICreate.createUISprite(speakObj, "chat_roleFunc_bg", 50, 280, null);
        bg.transform.localScale = new Vector3(1, -1, 1);
        bg.pivot = UIWidget.Pivot.Left;
        bg.transform.localPosition = new Vector3(-80, 280);

        UILabel label = UICreate.createNormalLabel(speakObj, string.Format("[000000]{0}[-]", text), -70, 295, 250, 50, 20);
        label.overflowMethod = UILabel.Overflow.ResizeHeight;
        label.depth = 3;
        label.text = string.Format("[000000]{0}[-]",text);
        // Background width follows the printed text, e.g. 150 px of text gives 173.
        bg.SetDimensions((int)label.printedSize.x + 23, 75);

        FrameTimerManager.getTimer("default").add(time, 1, DelayDestroy);
        

    }

    private void DelayDestroy()
    {
        // Unregisters itself so the timer cannot fire it again.
        FrameTimerManager.getTimer("default").remove(DelayDestroy);
       GameObject.Destroy(speakObj);
    }
}
