namespace UI
{
    // The shops the expedition and world boss pages open.
    public enum ShopType { YUANZHENG_SHOP }

    public static class ShopBase
    {
        // The options a shop page is opened with: which shop it shows.
        public static string GetOption(int shopType)
        {
            return "ShopType=" + shopType;
        }
    }
}
