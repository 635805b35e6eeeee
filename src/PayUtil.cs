/*
 * Holds shared charge state and builds a numeric code of the requested length from a time-seeded
 * Random.
 */
using System;
using System.Collections.Generic;
using AssemblyCSharp;
using Proto;

public class PayUtil
{
	public static List<ProtoPairObj> chargeStatusList = new List<ProtoPairObj>();

	public static int chargeBackPanelCellIndex = 0;

	private static int rep = 0;
	public static string GenerateCheckCodeNum(int codeCount)
	{
		string Str = string.Empty;
		long num = System.DateTime.Now.Ticks + rep;
		rep++;
		// The seed mixes the low 32 bits of ticks+rep with the ticks shifted right by rep.
		System.Random r = new System.Random(((int)(num & 0xffffffffL))
		                                    | ((int)(num >> rep)));
		for (int i = 0; i < codeCount; i++)
		{
			int k = r.Next();
			// Next() is non-negative, so k % 10 is 0–9, and 0x30 plus that gives the characters
			// '0' to '9'; a codeCount of 0 returns an empty string.
			Str += ((char)(0x30 + (ushort)(k % 10))).ToString();
		}
		rep = 0;
		return Str;
	}
}
