/*
 * Carries the difficulty index, power, level text and award list from MagicInfoControl.GetInfo to
 * the tower window.
 */
using System.Collections.Generic;

public class TowerVO
{
    public int select;
    public int power;
    public string needLevel;
    public List<object> awardList;
}
