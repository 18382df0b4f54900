/*
 * Holds an animation resource: its name, resource URL, duration as a double, and whether it loops.
 */
namespace Com.Cyvenex.H1.DbModel
{
    public class DictAnimationResource
    {
        public int ARId;
        public string ARName;
        public string ResUrl;
        public double AnimationTime;
        public bool IsLoop;
    }
}
