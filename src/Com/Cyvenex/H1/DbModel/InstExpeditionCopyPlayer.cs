/*
 * Per-player record whose result and box fields are mostly nullable; CopyId returns CopyNum
 * widened to int?, so it is never null despite its type.
 */
namespace Com.Cyvenex.H1.DbModel
{
    public class InstExpeditionCopyPlayer
    {
        public int CopyNum;
        public long? PId;
        public string NickName;
        public int PLId;
        public int HPId;
        public int State;
        public string Mgroups;
        public int? IsHasOpenBox;
        public int? Result;
        public bool? IsPass;
        public bool? IsOpenBox;
        public string Spoils;
        public int? CopyId { get { return CopyNum; } }
    }
}
