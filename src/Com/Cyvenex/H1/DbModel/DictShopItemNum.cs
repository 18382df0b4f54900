/*
 * Holds one ItemNum with its NumWeight for shop item SIId.
 */
namespace Com.Cyvenex.H1.DbModel
{
    public class DictShopItemNum
    {
        public int SINId;
        public int SIId;
        public int ItemNum;
        public int NumWeight;
    }
}
