/*
 * Packs a thing type and an id into one int kind, with the type above the low 8 bits. For example
 * NPC = getId(1, 1) = 256 + 1 = 257 and getType(257) = 1, while EFFECT = getId(8, 1) = 2049.
 */
using UnityEngine;

namespace AssemblyCSharp
{
    internal class AnKind
    {
        public const int T_THING = 1;

        public const int T_EFFECT = 8;

        public const int T_EXIT = 9;

        public static int getType(int kind)
        {
            return kind >> 8;
        }

        /// <summary>
        /// id must stay under 256, or it spills into the type bits and changes what getType
        /// returns.
        /// </summary>
        public static int getId(int type, int id)
        {
            return (type << 8) + id;
        }

        public static int NPC = AnKind.getId(AnKind.T_THING, 1);

        public static int EFFECT = AnKind.getId(AnKind.T_EFFECT, 1);

        public static int EXIT = getId(AnKind.T_EXIT, 1);

        public static int USER = AnKind.getId(AnKind.T_THING, 3);

        public static int MOUNTS = AnKind.getId(AnKind.T_THING, 4);

        public static int MONSTER = AnKind.getId(AnKind.T_THING, 5);

        public static int PLAYER = AnKind.getId(AnKind.T_THING, 6);

        public static int PET = AnKind.getId(T_THING, 7);

        public static int ACTIVITY_THING = AnKind.getId(AnKind.T_THING, 8);

        public static int DROP_ITEM = AnKind.getId(AnKind.T_THING, 9);

        /// <summary>
        /// BiaoChe is a plain 100 not built with getId, so getType returns 0 for it.
        /// </summary>
        public static int BiaoChe = 100;
    }
}
