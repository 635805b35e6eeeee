using UnityEngine;

namespace AssemblyCSharp
{
	/// <summary>
	/// The world boss map's far side: the point past the barrier the jump lands on, and whether
	/// the player is on the way over.
	/// </summary>
	public class WorldBossUtil
	{
		public static Vector2 endPoint;
		public static bool isJumping = false;
	}
}
