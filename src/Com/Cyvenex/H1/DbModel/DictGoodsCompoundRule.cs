/*
 * Holds one compound rule: making GoodsId needs NeedNum of NeedGoodsId.
 */
namespace Com.Cyvenex.H1.DbModel
{
    public class DictGoodsCompoundRule
    {
        public int GCRId;
        public int GoodsId;
        public int NeedGoodsId;
        public int NeedNum;
        /// <summary>
        /// ItemId and ࢣ both return NeedGoodsId, ࡵ returns GoodsId and ࢻ returns NeedNum, so all of
        /// them follow the fields on every read.
        /// </summary>
        public int ItemId { get { return NeedGoodsId; } }
        public int ࡵ { get { return GoodsId; } }
        public int ࢣ { get { return NeedGoodsId; } }
        public int ࢻ { get { return NeedNum; } }
    }
}
