/*
 * Holds the Icon and BigIcon resource names for copy CId.
 */
namespace Com.Cyvenex.H1.DbModel
{
    public class DictCopyResource
    {
        public int CId;
        public string Icon;
        public string BigIcon;
    }
}
