/*
 * Holds one row with MId and a string jgj.
 */
namespace Com.Cyvenex.H1.DbModel
{
    public class DictMineral
    {
        public int MId;
        public string jgj;
    }
}
