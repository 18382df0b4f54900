/*
 * Record that ties a TargetNum count to a task through TaskId.
 */
namespace Com.Cyvenex.H1.DbModel
{
    public class DictTaskTarget
    {
        public int TTGId;
        public int TaskId;
        public int TargetNum;
    }
}
