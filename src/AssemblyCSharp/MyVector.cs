using UnityEngine;

namespace AssemblyCSharp
{
	/// <summary>
	/// A point handed to ModuleParam as the place a window grows from and shrinks back to.
	/// </summary>
	public class MyVector
	{
		public float x;
		public float y;
		public float z;

		public MyVector (Vector3 v)
		{
			x = v.x;
			y = v.y;
			z = v.z;
		}
	}
}
