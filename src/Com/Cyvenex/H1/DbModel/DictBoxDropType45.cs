/*
 * Data holder tying a box and a drop id to a times count and a denominator.
 */
namespace Com.Cyvenex.H1.DbModel
{
    public class DictBoxDropType45
    {
        public int bDTId;
        public int times;
        public int bTId;
        public int bDRId;
        public int denominator;
    }
}
