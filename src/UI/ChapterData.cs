namespace UI
{
    public class ChapterData
    {
        public const int NORMAL_COPY_TYPE = 22;
        public const int ELITE_COPY_TYPE = 20;

        public int ࡴ;
        public OrderDictionary<int, CopyData> ࢫ = new OrderDictionary<int, CopyData>();
        public int asz;
        public int ࢶ;
        public long ata;
        public int ࣃ;
        public int ࡺ;
        public bool ࡣ;

        public Com.Cyvenex.H1.DbModel.DictBigCopy dictBigCopy;

        public ChapterData(Com.Cyvenex.H1.DbModel.DictBigCopy data)
        {
            dictBigCopy = data;
            StaticData.allChapters[asz] = this;
            if (ࣃ == NORMAL_COPY_TYPE)
            {
                StaticData.normalChapters[asz] = this;
            }
            else if (ࣃ == ELITE_COPY_TYPE)
            {
                StaticData.eliteChapters[asz] = this;
            }
            else if (ࡺ != 0)
            {
                StaticData.activityChapters[asz] = this;
            }
            else
            {
                StaticData.treasureChapters[asz] = this;
            }
        }
    }
}
