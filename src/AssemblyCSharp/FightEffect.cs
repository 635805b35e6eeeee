namespace AssemblyCSharp
{
	/// <summary>
	/// Effect placed in the scene by a fight (the exits of a faction fight, a treasure dig),
	/// shown where its data puts it; it takes no clicks.
	/// </summary>
	public class FightEffect : SceneEffect
	{
		protected override void initBoxCollider ()
		{
		}
	}
}
