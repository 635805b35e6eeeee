namespace AssemblyCSharp
{
	/// <summary>
	/// Kind of file a LoadRequest downloads, which decides how LoadManager reads it.
	/// </summary>
	public enum LoadFileType
	{
		IMG,
		BINARY,
		TXT,
		JSON,
		UNITY3D,
		ATLAS,
		FBX,
		AUDIO,
		FONT
	}
}
