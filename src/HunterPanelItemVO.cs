/*
 * Row data for HunterPanelItem: name, number text, index and target position.
 */
using UnityEngine;

public class HunterPanelItemVO
{
    public string name;
    public string num;
    public int index = 0;
    public Vector2 pos;
}
