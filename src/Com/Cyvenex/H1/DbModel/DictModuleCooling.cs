/*
 * Holds one cooling row with a nullable CastTimeMax.
 */
namespace Com.Cyvenex.H1.DbModel
{
    public class DictModuleCooling
    {
        public int MCId;
        public int? CastTimeMax;
    }
}
