/*
 * Zone entry that LoginGetZone fills from each ZoneInfo in the zone-list reply.
 */
namespace Com.Cyvenex.H1.Login
{
    public class ConfigZone
    {
        public int m_iZoneId;
        public string m_sZoneName;
        public int m_iStatus;
        public bool m_bRecommend;
        public bool m_bBusy;
    }
}
