/// <summary>
/// Click handler that takes no arguments and returns nothing.
/// </summary>
public delegate void OnAreaResultRankBeStrongButtonClickEventHandle();
