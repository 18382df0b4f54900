/*
 * Holds one ReTime row for shop Sid.
 */
namespace Com.Cyvenex.H1.DbModel
{
    public class DictShopAutoReRule
    {
        public int DSARId;
        public int Sid;
        public int ReTime;
    }
}
