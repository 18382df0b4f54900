/*
 * Wraps a DictBigCopy row, and its constructor registers the chapter in StaticData.allChapters and
 * in exactly one of the normal, elite or treasure maps, chosen by CopyClassId.
 */
namespace UI
{
    public class ChapterData
    {
        public int ࡴ;
        public OrderDictionary<int, CopyData> ࢫ = new OrderDictionary<int, CopyData>();
        /// <summary>
        /// asz, ࣃ and ࡺ read dictBigCopy on every access, so they need it to be non-null.
        /// </summary>
        public int asz { get { return dictBigCopy.BCId; } }
        public int ࢶ;
        public long ata;
        public int ࣃ { get { return dictBigCopy.CopyClassId; } }
        public int ࡺ { get { return dictBigCopy.CopyPropId; } }
        public bool ࡣ;

        public Com.Cyvenex.H1.DbModel.DictBigCopy dictBigCopy;

        public ChapterData(Com.Cyvenex.H1.DbModel.DictBigCopy data)
        {
            dictBigCopy = data;
            // Chapters go by their Dict_BigCopy id and class; only normal and elite chapters are told apart.
            StaticData.allChapters[data.BCId] = this;
            if (data.CopyClassId == (int)Com.Cyvenex.H1.DictEnum.DictClassEnum.NormalCopy)
            {
                StaticData.normalChapters[data.BCId] = this;
            }
            else if (data.CopyClassId == (int)Com.Cyvenex.H1.DictEnum.DictClassEnum.EliteCopy)
            {
                StaticData.eliteChapters[data.BCId] = this;
            }
            else
            {
                // Every class that is neither NormalCopy nor EliteCopy lands here.
                StaticData.treasureChapters[data.BCId] = this;
            }
        }
    }
}
