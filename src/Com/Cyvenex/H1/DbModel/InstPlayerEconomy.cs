/*
 * Player economy record: four int amounts plus a long LastPowerTime.
 */
namespace Com.Cyvenex.H1.DbModel
{
    public class InstPlayerEconomy
    {
        public long PId;
        public int Gold;
        public int Ruby;
        public int Power;
        public int SkillPoint;
        public long LastPowerTime;
    }
}
