/// <summary>
/// One line of a talk or scene text: who speaks (npc id and name), the text, its voice and an
/// effect to show.
/// </summary>
public class DramaVO
{
	public string npcId;
	public string npcName;
	public string speak;
	public string audio;
	public string effectSrc;
}
