/*
 * Static fields shared by all callers: a count per type code, a hashtable per discount key, and
 * getType, which starts at -1. The constants give names to integer activity type codes.
 */
using System.Collections;
using System.Collections.Generic;

    public class ServingActivityData
    {
        public static Dictionary<int, int> typeCountDic = new Dictionary<int, int>();
        public static int getType = -1;
        public static Dictionary<int, Hashtable> discountDic = new Dictionary<int, Hashtable>();

        public const int charge = 1;
        public const int vip = 2;
        public const int level = 4;
        public const int force = 5;
        public const int pet = 6;
        public const int fashion = 7;
        public const int intensify = 8;
        public const int zhanyao = 9;
        public const int faction = 10;
    }
