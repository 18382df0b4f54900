/*
 * Plain player record with a long PId, a NickName and four int fields.
 */
namespace Com.Cyvenex.H1.DbModel
{
    public class InstPlayer
    {
        public long PId;
        public string NickName;
        public int HPId;
        public int PLId;
        public int Exp;
        public int VipLevel;
    }
}
