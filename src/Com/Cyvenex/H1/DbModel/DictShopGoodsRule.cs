/*
 * Holds one goods type rule for shop Sid, with the bool IsMust.
 */
namespace Com.Cyvenex.H1.DbModel
{
    public class DictShopGoodsRule
    {
        public int SRRId;
        public int Sid;
        public int GoodsTypeId;
        public bool IsMust;
    }
}
