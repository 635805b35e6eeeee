/*
 * Groups preview items under integer keys, with their tool type, row count and indent.
 */
using System.Collections.Generic;

public class TreasureListData {
    public ToolType type;
    public int line;
    public int indent = 0;
    public Dictionary<int, List<ToolVO>> voDic = new Dictionary<int, List<ToolVO>>();

    public TreasureListData() {
    }
}
