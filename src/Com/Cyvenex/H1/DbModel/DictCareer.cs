/*
 * Holds a career: an Id, a Name and a StaticName.
 */
namespace Com.Cyvenex.H1.DbModel
{
    public class DictCareer
    {
        public int Id;
        public string Name;
        public string StaticName;
    }
}
