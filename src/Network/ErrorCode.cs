// Error codes in the head of a server message (ByteCode.getErrorCode).

namespace AssemblyCSharp
{
	public static class ErrorCode
	{
		public const int SUCCESS = 0;
	}

	public static class E_ERROR_CODE
	{
		public const int SUCCEED = 0;
	}
}
