/// <summary>
/// One row of the recharge-discount and box-opening rankings: place in the reply, rank, name and
/// score.
/// </summary>
public class OpenBoxCellData
{
	public int index;
	public string rank;
	public string name;
	public string score;
}
