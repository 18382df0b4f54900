/*
 * Holds one line of seller SSId, with a TalkType.
 */
namespace Com.Cyvenex.H1.DbModel
{
    public class DictSellerTalk
    {
        public int STId;
        public int SSId;
        public int TalkType;
        public string Content;
        /// <summary>
        /// Talk returns Content and Type returns TalkType.
        /// </summary>
        public string Talk { get { return Content; } }
        public int Type { get { return TalkType; } }
    }
}
