namespace AssemblyCSharp
{
	/// <summary>
	/// Jump point of a scene (its data a ScData): the player who walks onto it jumps to the
	/// point (endX, endY).
	/// </summary>
	public class JumpEffect : SceneEffect
	{
	}
}
