/*
 * Holds a big copy id paired with a background string.
 */
namespace Com.Cyvenex.H1.DbModel
{
    public class DictBigCopyResource
    {
        public int bCId;
        public string background;
    }
}
