/*
 * Orders ToolVO items by the last digit of their numeric id, higher digit first, then by whole id
 * ascending; any pair where either side is not a ToolVO compares as -1.
 */
using System;
using System.Collections.Generic;

public class CarvingSort : IComparer<Object>
{
    public int Compare(Object x, Object y)
    {
        ToolVO xOne = x as ToolVO;
        ToolVO yTwo = y as ToolVO;
        if (xOne != null && yTwo != null)
        {
            //最后的数字是等级
            int xTemp = int.Parse(xOne.id);
            // For id 123 this gives 123 - 120 = 3.
            int xRound = xTemp - (xTemp / 10) * 10;
            int yTemp = int.Parse(yTwo.id);
            int yRound = yTemp - (yTemp / 10) * 10;
            if (xRound == yRound)
            {
                return int.Parse(xOne.id).CompareTo(int.Parse(yTwo.id));
            }
            else
            {
                return yRound.CompareTo(xRound);
            }
        }
        else return -1;
    }
}
