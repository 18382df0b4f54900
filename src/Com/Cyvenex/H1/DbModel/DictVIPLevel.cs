/*
 * VIP level record; VLNum returns LevNum, not the VLId key.
 */
namespace Com.Cyvenex.H1.DbModel
{
    public class DictVIPLevel
    {
        public int VLId;
        public int LevNum;
        public int LevUpExp;
        public string StaticName;
        public int VLNum { get { return LevNum; } }
    }
}
