/*
 * Star level record: ID, ChipCount and ReturnChipCount only return StarId, StarExp and ReturnSPNum
 * under other names.
 */
namespace Com.Cyvenex.H1.DbModel
{
    public class DictStar
    {
        public int StarId;
        public int StarLevel;
        public int StarExp;
        public int CostGold;
        public int ReturnSPNum;
        public int ID { get { return StarId; } }
        public int ChipCount { get { return StarExp; } }
        public int ReturnChipCount { get { return ReturnSPNum; } }
    }
}
