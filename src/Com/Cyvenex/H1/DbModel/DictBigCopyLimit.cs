namespace Com.Cyvenex.H1.DbModel
{
    public class DictBigCopyLimit
    {
        public int BCLId;
        public int BCId;
        public int ClassId;
        public int ObjId;
        public int PropId;
        public double ValNum;
        public int ixv;
        public int ixw;
        public int ixy;
        public double ixz;
    }
}
