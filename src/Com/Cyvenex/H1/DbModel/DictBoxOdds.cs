/*
 * Data holder for box odds: ids, class, object and prop ids, value fields, year, month, day and
 * week fields, and a molecule range.
 */
namespace Com.Cyvenex.H1.DbModel
{
    public class DictBoxOdds
    {
        public int bOId;
        public int bTId;
        public int classId;
        public int objId;
        public int propId;
        public double valNum;
        public int maxValNum;
        public string valType;
        public int year;
        public int month;
        public int day;
        public int week;
        public int minMolecule;
        public int maxMolecule;
    }
}
