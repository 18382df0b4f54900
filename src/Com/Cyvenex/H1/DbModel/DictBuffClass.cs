/*
 * Holds a buff class: an Id, a Name and a StaticName.
 */
namespace Com.Cyvenex.H1.DbModel
{
    public class DictBuffClass
    {
        public int Id;
        public string Name;
        public string StaticName;
    }
}
