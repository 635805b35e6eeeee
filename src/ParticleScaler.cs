using UnityEngine;

/// <summary>
/// Scales the particles under this object for the screen: particleScale times the screen height,
/// so 20/6400 gives 2 on a 640 high screen.
/// </summary>
public class ParticleScaler : MonoBehaviour
{
	public float particleScale = 1f;

	void Start ()
	{
		float scale = particleScale * Screen.height;
		foreach (ParticleSystem ps in GetComponentsInChildren<ParticleSystem> (true))
			ps.startSize = ps.startSize * scale;
	}
}
