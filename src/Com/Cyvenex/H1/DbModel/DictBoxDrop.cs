/*
 * Data holder for a box drop, combining box and goods-type ids, class, object and prop ids, a
 * double value range, a value type, and two minimum and maximum integer pairs.
 */
namespace Com.Cyvenex.H1.DbModel
{
    public class DictBoxDrop
    {
        public int bDId;
        public int bTId;
        public int bGTId;
        public int classId;
        public int objId;
        public int propId;
        public double valNum;
        public double valMaxNum;
        public string valType;
        public int minChargeOdds;
        public int maxChargeOdds;
        public int minTenOdds;
        public int maxTenOdds;
    }
}
