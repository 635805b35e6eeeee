/*
 * Per-creature state: attack and defence stats with lower and upper bounds, element bonus lists,
 * level, HP, MP, experience, and display and combat flags. PetData inherits it, and PlayerData
 * fills the RoleData subclass from a server message.
 */
#region 模块信息

using System.Collections.Generic;
using Proto;

#endregion

namespace AssemblyCSharp
{
    public class AnData : ThingData
    {
        public int attack = 0;
        public int attack_lower = 0;
        public int attack_upper = 0;
        public int defence = 0;
        public int defence_lower = 0;
        public int defence_upper = 0;
        public int hit = 0;
        public int dodge = 0;
        public int crit = 0;
        public int toughness = 0;
        public int lucky = 0;
		public int slaughter = 0;

        //五行属性的攻击加成
        public List<double> instrumentAttack_lower = new List<double>();
        public List<double> instrumentAttack_upper = new List<double>();
        //五行属性的防御加成
        public List<double> instrumentDefence_lower = new List<double>();
        public List<double> instrumentDefence_upper = new List<double>();

        public int lvl;

        public int hp;

        public int mp;

        public int maxHp;

        public int maxMp;

        public long exp;

        public int fight_state;

        public bool isInProtect = false;

        public int colorId = 0;

        public int boss;
        //1表示是可飞行，0表示是不能飞
        public int flying;
		//战斗状态
		public int fighting;

		/// <summary>
		/// PlayerData stores speed already divided by 100, so a server speed of 150 becomes 1.5.
		/// </summary>
		public double spd;
		//伤害类型
		public int deadType = 1;
		public int deadSoundType = 0;

		//伤害值
		public double damage = 0;
		//减免值
		public double reduction = 0;

        public AttackVO attacking;

        public long bornTime;

        public long deadTime;

        /// <summary>
        /// repelled and hurt default to true; PlayerData sets repelled to false for the local role.
        /// </summary>
        public bool repelled = true;
        public bool hurt = true;
        public bool hideName = false;

        public bool IsUI;
		//杀戮值
		public int killValue;
    }
}
