/*
 * Holds one head picture type; IsPlayerHeadPoto is a string, and LimitHQId is an int.
 */
namespace Com.Cyvenex.H1.DbModel
{
    public class DictHeadPotoType
    {
        public int HPTId;
        public string Name;
        public string PotoDesc;
        public string IsPlayerHeadPoto;
        public int LimitHQId;
    }
}
