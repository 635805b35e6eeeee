/*
 * Stores error texts loaded from "key=value" lines and looks them up, returning the key itself
 * when no text is stored.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ErrorUtil 
{
	static Hashtable keyValue;
	private static string _key ;
	private static string _value;
	private static int index;

	public static List<int> filterErrorCode;
	
	public static void setData(string content)
	{
		if(keyValue==null)
		{
			keyValue = new Hashtable();
		}
		if(content.Trim().Length>0)
		{
			content = content.Trim();
			string[] lines = content.Split('\n');
			foreach(string line in lines)
			{
				if(line.Trim().Length>0)
				{
					index = line.IndexOf("=");
					if(index>=0)
					{
						// Only the first '=' splits a line, so "a=b=c" stores key "a" with value
						// "b=c". Keys are not trimmed, and the first line for a key wins over
						// later duplicates.
						_key = line.Substring(0,index);
						_value = line.Substring(index+1);
						if(!keyValue.ContainsKey(_key))
						{
							keyValue.Add(_key,_value);
						}
					}
				}
			}
		}
		_key="";
		_value="";
	}
	
	public static string getValue(string key)
	{
		
		if(keyValue!=null&&keyValue.ContainsKey(key))
		{
			
			return keyValue[key] as string;
		}
		return key;
	}
	

	/// <summary>
	/// Three codes take their text from Lang; every other code is looked up by its decimal string.
	/// </summary>
	public static string getValue(int key)
	{
		switch (key) {
		case -1006: 
			return Lang.getValue("10011");
		case -1005: 
			 return Lang.getValue("10012");
		case -1004: 
			 return Lang.getValue("10013");
		default :
		   return getValue(key.ToString());
		}
		
	}

    static ErrorUtil()
    {
        List<int> codes = new List<int>();
        codes.Add(-1002);
        codes.Add(-1205);
        codes.Add(-1209);
        codes.Add(-1210);
        codes.Add(-1225);
        codes.Add(-3001);
        codes.Add(-3002);

        filterErrorCode = codes;
    }
}
