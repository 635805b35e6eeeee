/*
 * Countdown label for the next monster wave, positioned relative to the main UI's top-right
 * anchor. init stores the seconds left and the scene ids where the label applies; it is meant to
 * run before Start. Start makes this the shared instance, builds the label and calls refresh once
 * per second. The label is destroyed when the count goes below zero or the player is in a scene
 * not on the list.
 */
using UnityEngine;
using System.Collections.Generic;
using AssemblyCSharp;

public class MonsterSiegeTips : MonoBehaviour
{
    public List<int> sceneId = new List<int>();
    public static MonsterSiegeTips instance;
    private UILabel lblLeftTimes;
    public int leftTime;
    public void init(int leftTime,params int[] sceneId)
    {
        this.leftTime = leftTime;
        this.sceneId.Clear();
        for (int i=0; i< sceneId.Length; i++)
        {
            this.sceneId.Add(sceneId[i]);
        }
    }
	
	void Start ()
    {
        instance = this;
        gameObject.AddComponent<UIPanel>().depth = 5;

        transform.localPosition = MainPanel.topRight.transform.localPosition - new Vector3(570, 105, 0);
        lblLeftTimes = UICreate.createLabel(gameObject, "",0,0,100,30);
        lblLeftTimes.pivot = UIWidget.Pivot.Center;
        lblLeftTimes.effectStyle = UILabel.Effect.Outline;
        lblLeftTimes.fontSize = 24;
        lblLeftTimes.effectDistance = FontConfig.stroke_1;
        lblLeftTimes.effectColor = Color.black;
        lblLeftTimes.color = new Color32(255, 155, 0, 255);

        // The first refresh runs after 0.1 s, then once per second.
        InvokeRepeating("refresh", 0.1f, 1f);
	}

    private void refresh()
    {
        // Displays the value before decrementing. With leftTime 3, the label shows 3, 2, 1, 0, and
        // the fourth call drops the value to -1 and destroys the object.
        lblLeftTimes.text = string.Format("[b]下波怪物刷新时间：{0}秒[-]",leftTime);
        leftTime--;
        int curSceneId = PlayerData.getInstance().data.sceneId;
        if (leftTime<0||!sceneId.Contains(curSceneId))
        {
            Destroy(gameObject);
            instance = null;
        }
    }

}
