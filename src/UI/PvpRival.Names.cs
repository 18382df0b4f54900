/*
 * Extra read-only names for the rival's player id and rank; each pair returns one field.
 */
namespace UI
{
    public partial class PvpRival
    {
        public long PlayerId { get { return pid; } }
        public long PId { get { return pid; } }
        public int RankNum { get { return rank; } }
        public int rankNum { get { return rank; } }
    }
}
