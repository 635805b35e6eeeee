using AssemblyCSharp;
using Xunit;

namespace Tests
{
	public class ByteCodeTests
	{
		[Fact]
		public void HeadGivesTypeIdThenErrorCode ()
		{
			var code = new ByteCode (0);
			var head = new byte[8];
			System.BitConverter.GetBytes (50000001).CopyTo (head, 0);
			System.BitConverter.GetBytes (7).CopyTo (head, 4);
			code.setHead (head);
			Assert.Equal (50000001, code.getTypeId ());
			Assert.Equal (7, code.getErrorCode ());
		}
	}
}
