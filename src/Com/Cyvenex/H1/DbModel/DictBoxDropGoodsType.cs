/*
 * Data holder linking a goods type to a box, with a minimum and maximum molecule and a
 * denominator.
 */
namespace Com.Cyvenex.H1.DbModel
{
    public class DictBoxDropGoodsType
    {
        public int bGTId;
        public int bTId;
        public int classId;
        public int objId;
        public int minMolecule;
        public int maxMolecule;
        public int denominator;
    }
}
