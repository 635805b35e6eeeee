/// <summary>
/// Pack types for item details; Soul_piece_use shows a soul piece as a material, without use.
/// </summary>
public enum PackType
{
	Soul_piece_use = 4
}
