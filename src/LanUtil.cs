/*
 * Loads language texts from "key=value" lines and looks them up by string or integer key; helpers
 * join strings and fill numbered placeholders.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Text;

public class LanUtil 
{
	
	private static int index;
    private static Dictionary<string, string> keyValue=null;
	
	public static void setData(string content)
	{
		if(keyValue==null)
		{
            keyValue = new Dictionary<string, string>();
		}

        if (content.Trim().Length > 0)
        {
            content = content.Trim().Replace("\r\n", "\n");
            string[] lines = content.Split('\n');
            foreach (string line in lines)
            {
                // A literal backslash-n inside a line becomes a real line break in the stored
                // text.
                var lineText = line.Replace(@"\n", "\n");

                if (lineText.Trim().Length <= 0) continue;

                // Splits on every '=': two parts store the value, and three rejoin the last two
                // with '='. A line with no '=', or with three or more, is skipped, and the first
                // line for a key wins.
                var slice = lineText.Split('=');
                var _key = slice[0];
                if (!keyValue.ContainsKey(_key))
                {
                    if( slice.Length == 2 )
                        keyValue.Add(_key, slice[1]);
                    else if( slice.Length == 3 )
                        keyValue.Add(_key, StringProfile(slice[1], "=", slice[2]));
                }
            }
        }
	}
	
    public static string getValue(string key)
    {
        // Before setData has run this returns an empty string; after that, a missing key returns
        // itself.
        if(keyValue == null)
            return "";
	
        string text;

		if( keyValue.TryGetValue(key, out text) )
		{
			return text;
		}
		
		return key;
    }
	
	public static string getValue(int key)
	{		
		return getValue(key.ToString());
	}


    public static string StringProfile(params string[] arr)
    {
        StringBuilder result = new StringBuilder();

        int count = arr.Length;

        for (int i = 0; i < count; i++)
        {
            result.Append(arr[i]);
        }
        return result.ToString() ;
    }

    /// <summary>
    /// arr[0] is the template and each later arr[i] replaces "{i}", e.g. ("{1} of {2}", "3", "5")
    /// gives "3 of 5". Replacements run in order, so later ones also search text inserted by
    /// earlier ones.
    /// </summary>
    public static string formateStr(params string[] arr)
    {
        StringBuilder result = new StringBuilder();

        int count = arr.Length;
        
        for (int i = 0; i < count; i++) 
        {
			if(i==0)
			{
				result.Append(arr[i]);
			}
			else
			{
				result.Replace(StringProfile("{",i.ToString(),"}"),arr[i]);
			}
        }
        return result.ToString();
    }

    public static void ChangeToLabel(UILabel label,GameObject myObject)
    {
    }

}
