/*
 * Holds a numeric program version and the version string shown to users.
 */
#region 模块信息

using AssemblyCSharp;
using UnityEngine;
using System;

#endregion

namespace AssemblyCSharp
{
    public class Version
    {
        public static long PROGRAM_VERSION = 201504130000;
        public static string SHOW_VERSION = "1.0.9.1";
    }
}
