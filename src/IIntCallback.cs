/// <summary>
/// Callback that receives one int value and returns nothing.
/// </summary>
public delegate void IntCallback(int v);
