/*
 * Integer codes for the eight movement directions and for action states. Directions run clockwise
 * from UP=1 to LEFT_UP=8. Action codes reuse the same numbers (WALK and UP are both 1), so a value
 * only has meaning once you know which set it comes from.
 */
namespace AssemblyCSharp
{
    internal class AnConst
    {
        //移动方向（8方向）
        public const int UP = 1;
        public const int RIGHT_UP = 2;
        public const int RIGHT = 3;
        public const int RIGHT_DOWN = 4;
        public const int DOWN = 5;
        public const int LEFT_DOWN = 6;
        public const int LEFT = 7;
        public const int LEFT_UP = 8;

        //动作
        public const int STAND = 0;
        public const int WALK = 1;
        public const int ATTACK = 2;
        public const int INJURY = 3;
        public const int DEATH = 4;
        public const int JUMP = 5;
        public const int RUSH = 6;
        public const int COLLECT = 7; //采集
        public const int FLEW1 = 8;
        public const int FLEW2 = 9;
        public const int BEAT = 10;//被打
        public const int WAIT_MOTO = 11;
        public const int WALK_MOTO = 12;
        public const int WAIT_FISH = 13;
        public const int WALK_FISH = 14;

        /// <summary>
        /// At 151, WALT_SLED lies outside the 0–15 run and JUMP2's 25, so it matches no other
        /// action code.
        /// </summary>
        public const int WALT_SLED = 151;

        public const int WALK_SLED = 15;

        public const int JUMP2 = 25;
    }
}
