/*
 * Holds the equipment extras of a pack update: enhancement level, jewel lists, fashion, luck,
 * extra attributes and wash data.
 */
using System.Collections.Generic;
using AssemblyCSharp;
using Proto;
public class PackEquipUpdateVO 
{
    public int intensity_level;
	public List<ProtoPairObj> jewel_list = new List<ProtoPairObj>();
	public List<ProtoPairObj> specialJewel = new List<ProtoPairObj>();
    public FashionVo fashionVo;
    public int luckValue;
    public List<EquipWashGroupVO> superInfo;
    public EquipWashInfo washInfo;
}
