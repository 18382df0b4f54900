/*
 * Holds a buff factor: an Id, a Name and a StaticName.
 */
namespace Com.Cyvenex.H1.DbModel
{
    public class DictBuffFactor
    {
        public int Id;
        public string Name;
        public string StaticName;
    }
}
