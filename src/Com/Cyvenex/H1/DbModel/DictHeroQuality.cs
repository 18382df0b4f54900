namespace Com.Cyvenex.H1.DbModel
{
    public class DictHeroQuality
    {
        /// <summary>
        /// HQLevel is stored apart from HQId; neither is checked for uniqueness here.
        /// </summary>
        public int HQId;
        public string HQName;
        public int HQLevel;
    }
}
