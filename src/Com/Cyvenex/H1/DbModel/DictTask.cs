/*
 * Task record whose jjv property returns TaskId; JobLv may be null.
 */
namespace Com.Cyvenex.H1.DbModel
{
    public class DictTask
    {
        public int TaskId;
        public int jjv { get { return TaskId; } }
        public int TTId;
        public string JobText;
        public string JobDisZh;
        public int? JobLv;
    }
}
