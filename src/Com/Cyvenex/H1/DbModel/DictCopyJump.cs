/*
 * Holds one jump row giving GoodsId and GoodsNum for copy CId.
 */
namespace Com.Cyvenex.H1.DbModel
{
    public class DictCopyJump
    {
        public int Id;
        public int CId;
        public int GoodsId;
        public int GoodsNum;
    }
}
