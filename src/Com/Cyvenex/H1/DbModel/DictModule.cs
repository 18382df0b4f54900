/*
 * Holds one module row with ModuleName and UnlockLevel.
 */
namespace Com.Cyvenex.H1.DbModel
{
    public class DictModule
    {
        public int ࢊ;
        public string ModuleName;
        public int UnlockLevel;
        public int? jgs;
        /// <summary>
        /// ࠔ wraps UnlockLevel as int?, so it is never null; the nullable fields jgs, ࡪ and ࢲ start
        /// as null.
        /// </summary>
        public int? ࠔ { get { return UnlockLevel; } }
        public int? ࡪ;
        public int? ࢲ;
    }
}
