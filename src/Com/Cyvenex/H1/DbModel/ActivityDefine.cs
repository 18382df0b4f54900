/*
 * Plain data holder for an activity: an Id with a name and a description.
 */
namespace Com.Cyvenex.H1.DbModel
{
    public class ActivityDefine
    {
        public int Id;
        public string name;
        public string describe;
    }
}
