using Xunit;

namespace Tests
{
	// The rules and error paths that the jobs rest on: replies refused by the server, the task
	// lists.
	public class RuleTests
	{
		// A reply whose error code is not 0 is dropped: a refused login shows the session's failure
		// and goes no further (no main screen), and a refused artifact reply leaves the window's
		// progress unfilled.
		[Fact]
		public void RepliesWithAnErrorCodeAreDropped ()
		{
			string[] login = Stage.PlayWith (new[] { ("50100001.json", "{ \"error\": 1 }") }, "show @TipDialog", "show @mainUI/mainPanel/playerPanel/nameLabel");
			Assert.Contains ("label \"会话验证非法\"", login [0]);
			Assert.Contains ("player: no object", login [1]);

			const string Fun = "@mainUI/mainPanel/topRightPanel/";
			string[] artifact = Stage.PlayWith (new[] { ("51401701.json", "{ \"error\": 1, \"reply\": { \"magic_info\": [ { \"magic_id\": 1000, \"active\": 1, \"level\": 1, \"degree\": 170, \"part\": [1, 2] } ] } }") },
				"click " + Fun + "funcIconPanel/playFun", "wait 1",
				"click " + Fun + "PlayFunPanel/artifact", "wait 2",
				"show @windowUI/ArtifactPanel/Artifact/content/propertyPanel/myprogressbar");
			Assert.Contains ("11401701 {}", string.Join ("", artifact [2..]));
			Assert.Contains ("myprogressbar", artifact [4]);
			Assert.DoesNotContain ("70/150", artifact [4]);
		}

		// The task list's updates, as TaskControl keeps them for the task panel: an update of a task
		// not in the list is dropped, a condition's progress is overwritten in place, a deleted task
		// leaves the panel.
		[Fact]
		public void TaskUpdatesChangeTheListedTasksOnly ()
		{
			const string Tasks = "@mainUI/mainPanel/taskAndTeam/gameObject/gameObject/gameObject/content";
			string[] shown = Stage.PlayWith (new[] { ("51400325.json", "{ \"reply\": { \"task_list\": ["
				+ "{ \"task_id\": 100100001, \"status\": 3, \"type\": 1, \"cond_list\": [ { \"index\": 0, \"value\": 0, \"final_value\": 1 } ] },"
				+ "{ \"task_id\": 100100019, \"status\": 1, \"type\": 1, \"cond_list\": [ { \"index\": 0, \"value\": 0, \"final_value\": 1 } ] } ] },"
				+ "\"pushes\": ["
				+ "{ \"id\": 81400104, \"body\": { \"cmd\": 3, \"task_info\": { \"task_id\": 100100011, \"status\": 4, \"type\": 1, \"cond_list\": [ { \"index\": 0, \"value\": 1 } ] } } },"
				+ "{ \"id\": 81400104, \"body\": { \"cmd\": 3, \"task_info\": { \"task_id\": 100100001, \"status\": 3, \"type\": 1, \"cond_list\": [ { \"index\": 0, \"value\": 1 } ] } } },"
				+ "{ \"id\": 81400104, \"body\": { \"cmd\": 2, \"task_info\": { \"task_id\": 100100019, \"status\": 1, \"type\": 1 } } } ] }") },
				"show " + Tasks);
			Assert.Contains ("100100001/gameObject  label \"[url=route,10400,1800,1200,501000001]Go[/url] [ff0000]1/1[-]\"", shown [0]);
			Assert.DoesNotContain ("100100019", shown [0]);
			Assert.DoesNotContain ("100100011", shown [0]);
		}
	}
}
