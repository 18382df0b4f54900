/*
 * Data holder for a limit attached to a big copy through BCId.
 */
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
        /// <summary>
        /// These read-only aliases return BCId, ClassId, PropId and ValNum. ObjId and BCLId have no
        /// alias.
        /// </summary>
        public int ixv { get { return BCId; } }
        public int ixw { get { return ClassId; } }
        public int ixy { get { return PropId; } }
        public double ixz { get { return ValNum; } }
    }
}
