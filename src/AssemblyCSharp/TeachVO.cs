namespace AssemblyCSharp
{
	/// <summary>
	/// A petrified player the others are shown how to free.
	/// </summary>
	public class TeachVO
	{
		public long ID;
	}
}
