using UnityEngine;

namespace AssemblyCSharp
{
	/// <summary>
	/// Keeps the scene camera at the same offset from the thing it follows (the player, or a
	/// teammate while the player is dead).
	/// </summary>
	public class CameraControl : MonoBehaviour
	{
		private static CameraControl instance;
		private Transform target;
		private Vector3 offset;
		private bool hasOffset;

		public static CameraControl Instance {
			get {
				if (instance == null) {
					GameObject cam = DataUtils.getMainCamera;
					if (cam == null) cam = new GameObject("Main Camera");
					instance = cam.GetComponent<CameraControl>();
					if (instance == null) instance = cam.AddComponent<CameraControl>();
				}
				return instance;
			}
		}

		public void SetFollowTarget(Transform follow)
		{
			target = follow;
			if (target != null && !hasOffset) {
				offset = transform.position - target.position;
				hasOffset = true;
			}
		}

		void LateUpdate()
		{
			if (target != null) transform.position = target.position + offset;
		}

		void OnDestroy()
		{
			if (instance == this) instance = null;
		}
	}
}
