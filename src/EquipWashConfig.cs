/*
 * Static wash settings shared between windows: lock states, column count, color offset and luck
 * cap.
 */
using System.Collections.Generic;
using AssemblyCSharp;
public class EquipWashConfig
{
	
	public static List<bool> lockStatus	= new List<bool>();
    public static int color;
	public static int washNum			= 5;
	public static int totalPro			= 5;
	public static int batchValue		= 10000;



}//class
