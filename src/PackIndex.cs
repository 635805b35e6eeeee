/// <summary>
/// Pack types for item details shown outside the bag; Material shows a material without use.
/// </summary>
public enum PackIndex
{
	Material = 4
}
