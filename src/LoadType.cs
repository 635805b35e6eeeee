/// <summary>
/// Load kinds passed as a LoadManager priority; FORVER is a model kept for good, loaded first.
/// </summary>
public enum LoadType
{
	FORVER = 3
}
