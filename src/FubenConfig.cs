/*
 * Holds static id strings and a lazily created singleton Instance. The class has no instance state
 * of its own.
 */
using System;

public class FubenConfig
{
    public static string Single = "20500";
    public static string Double = "20600";
    public static string multiple = "22000";
    public static string Demon = "23000";
    public static string Five = "24000";
    public static string BuryGod = "24110";
    /// <summary>
    /// Created on first access without locking and then reused.
    /// </summary>
    public static FubenConfig Instance
    {
        get
        {
            if (instance == null)
            {
                FubenConfig temp = new FubenConfig();
                instance = temp;
            }
            return instance;

        }

    }
    static FubenConfig instance;
}
