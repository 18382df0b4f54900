/*
 * Holds a buff animation location: an id, a name and a static name.
 */
namespace Com.Cyvenex.H1.DbModel
{
    public class DictBuffAnimationLocation
    {
        public int bALId;
        public string balName;
        public string staticName;
    }
}
