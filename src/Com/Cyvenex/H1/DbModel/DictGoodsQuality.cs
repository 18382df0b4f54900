/*
 * Holds one goods quality with its name and GQLevel.
 */
namespace Com.Cyvenex.H1.DbModel
{
    public class DictGoodsQuality
    {
        public int GQId;
        public string GQName;
        public int GQLevel;
    }
}
