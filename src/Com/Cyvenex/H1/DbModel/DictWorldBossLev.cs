/*
 * Boss stat record keyed by WLID; the date sits in separate Year, Month, Day and DayOfWeek ints,
 * Hp is an integer, and the attack, defence and crit values are doubles.
 */
namespace Com.Cyvenex.H1.DbModel
{
    public class DictWorldBossLev
    {
        public int WLID;
        public int WTID;
        public int BossId;
        public int Lev;
        public int DayOfWeek;
        public int Year;
        public int Month;
        public int Day;
        public int Hp;
        public double PhyAtt;
        public double MagAtt;
        public double PhyDef;
        public double MagDef;
        public double PhyCrit;
        public double MagCrit;
        public string BossDesc;
    }
}
