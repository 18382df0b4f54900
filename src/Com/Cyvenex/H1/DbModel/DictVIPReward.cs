/*
 * Reward record per VLId, holding class, object and property ids, a ValNum and Content text.
 */
namespace Com.Cyvenex.H1.DbModel
{
    public class DictVIPReward
    {
        public int VRId;
        public int VLId;
        public int ClassId;
        public int ObjId;
        public int PropId;
        public int ValNum;
        public string Content;
    }
}
