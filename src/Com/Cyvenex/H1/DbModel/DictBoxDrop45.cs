/*
 * Data holder for a drop entry: ids, class, prop and object ids, a count, and a minimum and
 * maximum pair.
 */
namespace Com.Cyvenex.H1.DbModel
{
    public class DictBoxDrop45
    {
        public int bDId;
        public int bDRId;
        public int classId;
        public int propId;
        public int objId;
        public int num;
        public int minChargeOdd;
        public int maxChargeOdd;
    }
}
