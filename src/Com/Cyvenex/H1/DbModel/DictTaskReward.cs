/*
 * Reward row linked to a task by TaskId; every field other than the two ids is nullable.
 */
namespace Com.Cyvenex.H1.DbModel
{
    public class DictTaskReward
    {
        public int TRId;
        public int TaskId;
        public int? ParameterType;
        public int? GoodsID;
        public double? GotNum;
        public int? StagingNum;
    }
}
