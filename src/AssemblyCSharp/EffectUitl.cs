using UnityEngine;

namespace AssemblyCSharp
{
	/// <summary>
	/// Shader and render order fixes for loaded models and effects: every material under a
	/// transform gets its shader looked up again by name, or a given render queue.
	/// </summary>
	public static class EffectUitl
	{
		public static void resetShader(Transform root)
		{
			if (root == null) return;
			foreach (Renderer renderer in root.GetComponentsInChildren<Renderer>(true)) {
				foreach (Material material in renderer.sharedMaterials) {
					if (material == null || material.shader == null) continue;
					Shader shader = Shader.Find(material.shader.name);
					if (shader != null) material.shader = shader;
				}
			}
		}

		public static void setRenderQueue(Transform root, int renderQueue)
		{
			if (root == null) return;
			foreach (Renderer renderer in root.GetComponentsInChildren<Renderer>(true)) {
				foreach (Material material in renderer.sharedMaterials) {
					if (material != null) material.renderQueue = renderQueue;
				}
			}
		}
	}
}
