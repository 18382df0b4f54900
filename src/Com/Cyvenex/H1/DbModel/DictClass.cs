/*
 * Holds a class entry: an Id, a Name and a StaticName.
 */
namespace Com.Cyvenex.H1.DbModel
{
    public class DictClass
    {
        public int Id;
        public string Name;
        public string StaticName;
    }
}
