/*
 * Holds one goods type with its name and StaticName.
 */
namespace Com.Cyvenex.H1.DbModel
{
    public class DictGoodsType
    {
        public int GTId;
        public string GTName;
        public string StaticName;
    }
}
