/*
 * Sprite-sheet settings: column and row counts, frames per second (default 3), and named
 * animations mapped to integers.
 */
using System.Collections.Generic;
using AssemblyCSharp;

namespace AssemblyCSharp
{
    public class SquenceData : ThingData
    {
        public int col;
        public int row;
        public int fps = 3;
        public Dictionary<string, int> animationDic = new Dictionary<string, int>();
    }
}
