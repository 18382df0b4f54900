/*
 * Record pairing a task type id, TTId, with its TypeName text.
 */
namespace Com.Cyvenex.H1.DbModel
{
    public class DictTaskType
    {
        public int TTId;
        public string TypeName;
    }
}
