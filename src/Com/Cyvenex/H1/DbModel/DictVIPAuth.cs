/*
 * VIP permission record; SortId returns VLId widened to int?, so it is never null.
 */
namespace Com.Cyvenex.H1.DbModel
{
    public class DictVIPAuth
    {
        public int VAId;
        public int VLId;
        public int ClassId;
        public int ObjId;
        public int PropId;
        public int? ValNum;
        public string ValType;
        public int? SortId { get { return VLId; } }
    }
}
