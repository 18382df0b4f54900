/*
 * Holds the description text of GoodsId at level EQLId; jcc returns GoodsDesc.
 */
namespace Com.Cyvenex.H1.DbModel
{
    public class DictGoodsDesc
    {
        public int GDId;
        public int GoodsId;
        public int EQLId;
        public string GoodsDesc;
        /// <summary>
        /// jcb wraps GoodsId as int?, so it is never null.
        /// </summary>
        public int? jcb { get { return GoodsId; } }
        public string jcc { get { return GoodsDesc; } }
    }
}
