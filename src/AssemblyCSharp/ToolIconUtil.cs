/*
 * Parses text made of key=value lines into one shared static table and answers lookups from it,
 * returning "toolIcon" when a key is missing. setData must run before getValue, because only
 * setData creates the table; each later setData call adds to the same table rather than replacing
 * it.
 */
using System;
using System.Collections;


namespace AssemblyCSharp
{
    public class ToolIconUtil
    {
        static Hashtable keyValue;

        static string _key;
        static string _value;
        static int index;
        public ToolIconUtil()
        {

        }


        public static void setData(string content)
        {
            if (keyValue == null)
            {
                keyValue = new Hashtable();
            }

            if (content.Trim().Length > 0)
            {
                content = content.Trim();
                string[] _temp = content.Split(new char[] { '\n' });
                string _current;
                for (int i = 0; i < _temp.Length; i++)
                {
                    _current = _temp[i];
                    if (_current.Trim().Length > 0)
                    {
                        // Splits at the first '=', so a value may contain '=': "a=b=c" gives key
                        // "a" and value "b=c". Lines without '=' are skipped.
                        index = _current.IndexOf("=");
                        if (index >= 0)
                        {
                            _key = _current.Substring(0, index);
                            _value = _current.Substring(index + 1);
                            // The text is split on '\n' only, so a CRLF line keeps a trailing
                            // '\r', which is removed here; keys are not trimmed.
                            _value = _value.Replace("\r", "");
                            // The first occurrence of a key wins, and later duplicates are
                            // ignored, even those from a later setData call.
                            if (!keyValue.ContainsKey(_key))
                            {
                                keyValue.Add(_key, _value);
                            }
                        }
                    }
                }
            }
            _key = "";
            _value = "";
        }

        public static string getValue(string key)
        {
            // keyValue stays null until setData has run, and ContainsKey on null then throws
            // NullReferenceException.
            if (keyValue.ContainsKey(key))
            {
                return (string)keyValue[key];
            }
            // The fallback is the same string that UrlManager.ModuleAtlasPath compares against to
            // detect a miss.
            return "toolIcon";
        }

        public static string getValue(int key)
        {
            return getValue(key.ToString());
        }

    }
}
