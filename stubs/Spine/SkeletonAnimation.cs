// Stands in for the Spine animation renderer (namespace Spine); src only imports the namespace and calls none of its members.
using UnityEngine;

namespace Spine
{
	public class SkeletonAnimation : MonoBehaviour
	{
	}
}
