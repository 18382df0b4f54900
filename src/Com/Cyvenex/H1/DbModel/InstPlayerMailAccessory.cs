/*
 * Record linked to a mailbox entry through PMId; jrf returns PMId as long?.
 */
namespace Com.Cyvenex.H1.DbModel
{
    public class InstPlayerMailAccessory
    {
        public long Id;
        public long PMId;
        public int ClassId;
        public int ObjId;
        public int PropId;
        public int ValNum;
        public long? jrf { get { return PMId; } }
    }
}
