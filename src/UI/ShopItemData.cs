namespace UI
{
    /// <summary>
    /// One shop slot: the base values come from the server item list, and Price, Discount and
    /// CoinType from the matching server price entry.
    /// </summary>
    public  class ShopItemData
    {
        /// <summary>
        /// 记录序号
        /// </summary>
        public long ShopItemId;

        /// <summary>
        /// 实际位置
        /// </summary>
        public int Grid;

        /// <summary>
        /// id类型
        /// </summary>
        public int ItemId;

        /// <summary>
        /// 物品数量
        /// </summary>
        public int Num;

        /// <summary>
        /// 是否已卖
        /// </summary>
        public bool IsBought;

        /// <summary>
        /// 价格
        /// </summary>
        public int Price;

        /// <summary>
        /// 币种
        /// </summary>
        public int CoinType;

        /// <summary>
        /// 折扣
        /// </summary>
        public float Discount;
    }
}
