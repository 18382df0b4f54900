/*
 * Data holder for a box cost: box ids, class, object and prop ids, a value range as doubles, and a
 * value type.
 */
namespace Com.Cyvenex.H1.DbModel
{
    public class DictBoxCost
    {
        public int bCId;
        public int bTId;
        public int classId;
        public int objId;
        public int propId;
        public double valNum;
        public double valMaxNum;
        public string valType;
    }
}
