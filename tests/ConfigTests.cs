using System.IO;
using System.Text.Json;
using AssemblyCSharp;
using UnityEngine;
using Xunit;

namespace Tests
{
	public class ConfigTests
	{
		// The update scene's load: every table and the text file, from where UrlManager puts them in
		// the data folder, through LoadManager on the frame loop; then the start scene's size by the
		// dotted path GameWorld reads, and texts by key.
		[Fact]
		public void LoadConfigsReadsTheTablesAndTheTexts ()
		{
			Stage.Reset ();
			Application.SetPaths (Stage.DataDir, Stage.DataDir);
			bool complete = false;
			ConfigManager.getInstance ().loadConfigs (() => complete = true);
			Assert.True (Stage.FramesUntil (() => complete));

			Assert.All (ConfigManager.CONFIG_NAMES, name => Assert.NotNull (ConfigManager.getInstance ().getMiniJson (name)));
			JsonElement shipped = JsonDocument.Parse (File.ReadAllText (Path.Combine (Stage.DataDir, "shushanResources/configs/scene.json"))).RootElement;
			Assert.Equal (shipped.GetProperty ("10400").GetProperty ("size").GetProperty ("width").GetInt32 (), JsonUtil.getInt (ConfigManager.getInstance ().getMiniJson ("scene"), "10400.size.width"));
			Assert.Equal ("确定", LanUtil.getValue (10008));
			Assert.Equal ("服务器维护中\n请留意官网维护公告", LanUtil.getValue ("10007"));
		}
	}
}
