/*
 * Holds one limit row for copy CId, with ClassId, ObjId, PropId and ValNum fields; the property ࡒ
 * returns CId.
 */
namespace Com.Cyvenex.H1.DbModel
{
    public class DictCopyLimit
    {
        public int CLId;
        public int CId;
        public int ClassId;
        public int ObjId;
        public int PropId;
        public double ValNum;
        public int ࡒ { get { return CId; } }
    }
}
