/*
 * Holds one given-name string in FristName together with a Sex string.
 */
namespace Com.Cyvenex.H1.DbModel
{
    public class DictFristName
    {
        public int Id;
        public string FristName;
        public string Sex;
    }
}
