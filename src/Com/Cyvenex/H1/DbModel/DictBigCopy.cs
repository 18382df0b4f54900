/*
 * Data holder for a big copy: its class and prop ids, a name, a battle limit, an order and a
 * background.
 */
namespace Com.Cyvenex.H1.DbModel
{
    public class DictBigCopy
    {
        public int BCId;
        public int CopyClassId;
        public int CopyPropId;
        public string BigCopyName;
        public int BattleLimit;
        public int OrderId;
        public string Background;
    }
}
