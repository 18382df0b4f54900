namespace Com.Cyvenex.H1.DbModel
{
    public class DictShopSeller
    {
        public int SSId;
        /// <summary>
        /// SellerName is null until assigned, and nothing here supplies a fallback.
        /// </summary>
        public string SellerName;
    }
}
