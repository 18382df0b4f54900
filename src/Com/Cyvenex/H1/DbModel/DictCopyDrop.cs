/*
 * Holds one drop row for a copy; the read-only aliases izu and izv return CId and TypeValue on
 * every read.
 */
namespace Com.Cyvenex.H1.DbModel
{
    public class DictCopyDrop
    {
        public int Id;
        public int CId;
        public int Type;
        public int TypeValue;
        public int Rate;
        public int IsShow;
        public int izu { get { return CId; } }
        public int izv { get { return TypeValue; } }
        public int kitId;
    }
}
