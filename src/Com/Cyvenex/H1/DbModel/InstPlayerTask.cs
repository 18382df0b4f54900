/*
 * Task progress record; jsj returns TaskId as an int? that is never null.
 */
namespace Com.Cyvenex.H1.DbModel
{
    public class InstPlayerTask
    {
        public long Id;
        public int TaskId;
        public int Progress;
        public int State;
        public int? jsj { get { return TaskId; } }
    }
}
