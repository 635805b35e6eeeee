using UnityEngine;

/// <summary>
/// Marker of a faction escort car (and of the escort's start and end npc) on the current map.
/// </summary>
public class FECarMapIcon : MonoBehaviour
{
}
