/*
 * Holds one way row with Name, Type and StaticName, keyed by DoWayId.
 */
namespace Com.Cyvenex.H1.DbModel
{
    public class DictDoWay
    {
        public int DoWayId;
        public string Name;
        public int Type;
        public string StaticName;
    }
}
