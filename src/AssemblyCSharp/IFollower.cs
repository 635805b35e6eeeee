namespace AssemblyCSharp
{
	/// <summary>
	/// A thing that follows an AnimalPlayer (a pet its owner, the player its target) and hears
	/// when the leader walks, dies or leaves.
	/// </summary>
	public interface IFollower
	{
		void onTargetMoved(AnimalPlayer leader);
		void onTargetDead(AnimalPlayer leader);
		void onTargetGone(AnimalPlayer leader);
	}
}
