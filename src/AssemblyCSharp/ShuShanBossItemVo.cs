/*
 * Holds one boss entry for the boss list: its id, bornTime and bossSort, all set by the
 * constructor.
 */
namespace AssemblyCSharp {
    public class ShuShanBossItemVo {
        public long bossID;
        public int bornTime;
        public int bossSort;

        public ShuShanBossItemVo(long boss_id, int born_time, int boss_sort) {
            bossID = boss_id;
            bornTime = born_time;
            bossSort = boss_sort;
        }
    }
}
