/*
 * Holds one goods row, keyed by GoodsId and pointing to type GTId and quality GQId. It also
 * carries stack, sell and compound prices, the needed hero level, and resource and voice names.
 */
namespace Com.Cyvenex.H1.DbModel
{
    public class DictGoods
    {
        public int GoodsId;
        public int GTId;
        public string GoodsName;
        public int StackNum;
        public int SellPrice;
        public string Voiceover;
        public int CompoundPrice;
        public int NeedHeroLevel;
        public int GQId;
        public int ViewLev;
        public string ResourceName;
        public int EnchantingExp;
    }
}
