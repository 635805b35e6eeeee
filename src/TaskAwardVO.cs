using System.Collections.Generic;

/// <summary>
/// What a task gives on delivery: experience, anima, the four moneys and items.
/// </summary>
public class TaskAwardVO
{
	public int experience;
	public int anima;
	public int gold;
	public int gift;
	public int copper;
	public int b_copper;
	public List<TaskGoodVO> goods = new List<TaskGoodVO> ();
}
