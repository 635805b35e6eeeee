using UnityEngine;

namespace AssemblyCSharp
{
	/// <summary>
	/// Fixed rotations of the 2D scene, whose things stand turned 180 degrees on z: a model facing
	/// right, head titles and numbers, and labels seen from the back.
	/// </summary>
	public static class Direction2D
	{
		public static readonly Quaternion ZERO = Quaternion.identity;
		public static readonly Quaternion RIGHT = Quaternion.Euler(new Vector3(0, 0, 180));
		public static readonly Quaternion TITLE_RATATION = Quaternion.Euler(new Vector3(0, 0, 180));
		public static readonly Quaternion BACK = Quaternion.Euler(new Vector3(0, 180, 180));
	}
}
