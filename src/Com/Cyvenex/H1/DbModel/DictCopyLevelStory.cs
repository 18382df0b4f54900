/*
 * Holds one story line for level CLId, spoken by HeroId and placed by OrderNum.
 */
namespace Com.Cyvenex.H1.DbModel
{
    public class DictCopyLevelStory
    {
        public int CLSId;
        public int CLId;
        public int HeroId;
        public string Content;
        public int OrderNum;
    }
}
