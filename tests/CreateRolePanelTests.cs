using Xunit;

namespace Tests
{
	public class CreateRolePanelTests
	{
		const string Panel = "@windowUI/CreateRolePanelPanel/CreateRolePanel/";

		// A typed backslash is dropped by the input's check, and the name left (none) is refused by
		// the filter with the code's alert; nothing is sent. The panel stays, and its random button
		// asks the server for a name, which the input shows.
		[Fact]
		public void BackslashIsRefusedWithTheAlert ()
		{
			string[] shown = Stage.PlayAs ("\\", new[] { ("50100003.json", "{ \"reply\": { \"name\": \"Lanxi\" } }") },
				"click " + Panel + "Button/ConfirmButton", "wait 0.5", "show @OperateAlert", "click " + Panel + "RandoomButton", "wait 1", "show " + Panel + "roleNameInput/label");
			Assert.Contains ("OperateAlert/gameObject  label \"[ffee02]所输名字包含空格或非法字符，请重新输入[-]\"", shown [2]);
			Assert.Contains ("10100003 {}", shown [3] + shown [4]);
			Assert.Contains ("roleNameInput/label  label \"Lanxi\"", shown [5]);
			Assert.DoesNotContain ("11400332", string.Join ("", shown));
		}
	}
}
