using UnityEngine;
using Xunit;

namespace Tests
{
	public class EngineLoopTests
	{
		[Fact]
		public void SequenceFrameStartsThenAdvancesOnTheFrameLoop ()
		{
			EngineLoop.Reset ();
			var go = new GameObject ("sheet");
			var mat = new Material (Shader.Find ("Unlit/Transparent"));
			var frame = go.AddComponent<SequenceFrame> ();
			frame.mat = mat;
			Assert.Equal (Vector2.one, mat.GetTextureScale ("_MainTex"));
			EngineLoop.Frame ();
			Assert.Equal (new Vector2 (0.25f, 1f / 3f), mat.GetTextureScale ("_MainTex"));
			Assert.Equal (Vector2.zero, mat.GetTextureOffset ("_MainTex"));
			// fps 3: the column moves once a third of a second has gathered, one frame later
			EngineLoop.Run (0.5f);
			Assert.Equal (new Vector2 (0.25f, 0f), mat.GetTextureOffset ("_MainTex"));
		}
	}
}
