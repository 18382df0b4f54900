/*
 * Holds one sign-in reward row for a Year, Month and DayNum. It has ClassId, ObjId and PropId
 * fields, a ValNum, a ValType string, VLId and MultipleNum.
 */
namespace Com.Cyvenex.H1.DbModel
{
    public class DictSignInReward
    {
        public int SRId;
        public int Year;
        public int Month;
        public int ClassId;
        public int ObjId;
        public int PropId;
        public double ValNum;
        public string ValType;
        public int VLId;
        public int MultipleNum;
        public int DayNum;
        /// <summary>
        /// jiz wraps DayNum as int?, so it is never null.
        /// </summary>
        public int? jiz { get { return DayNum; } }
    }
}
