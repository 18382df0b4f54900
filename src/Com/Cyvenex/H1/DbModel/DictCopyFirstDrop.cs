/*
 * Holds one first-drop row linking CId and CEId to a GoodsId.
 */
namespace Com.Cyvenex.H1.DbModel
{
    public class DictCopyFirstDrop
    {
        public int Id;
        public int CId;
        public int CEId;
        public int GoodsId;
    }
}
