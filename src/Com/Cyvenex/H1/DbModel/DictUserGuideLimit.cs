/*
 * Guide limit record; ColumnType, ColumnValue and ColumnValueOpt only return ObjId, PropId and
 * ValNum under other names.
 */
namespace Com.Cyvenex.H1.DbModel
{
    public class DictUserGuideLimit
    {
        public int UGLId;
        public int? UGId;
        public int ClassId;
        public int ObjId;
        public int PropId;
        public double ValNum;
        public int ColumnType { get { return ObjId; } }
        public int ColumnValue { get { return PropId; } }
        public double ColumnValueOpt { get { return ValNum; } }
    }
}
