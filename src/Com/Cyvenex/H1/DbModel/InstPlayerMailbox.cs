/*
 * Mail record with title, content, sender and a long SendTime; ReadState, AccessoryState and Type
 * are int codes, and jrn returns PMId.
 */
namespace Com.Cyvenex.H1.DbModel
{
    public class InstPlayerMailbox
    {
        public long PMId;
        public string Title;
        public string Content;
        public string SendName;
        public long SendTime;
        public int ReadState;
        public int AccessoryState;
        public int Type;
        public long jrn { get { return PMId; } }
    }
}
