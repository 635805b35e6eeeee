/// <summary>
/// Tip ids named in code: the artifact soul skills' tips follow masterpiece_skill1 one by one.
/// </summary>
public enum TipsIcon_type
{
	masterpiece_skill1 = 1071
}
