/*
 * Data holder for a copy inside a chapter, where BCId names the chapter. It has read-only aliases,
 * and several of its properties look up the DictBigCopy chapter on every read.
 */
namespace Com.Cyvenex.H1.DbModel
{
    public class DictCopy
    {
        public int Id;
        public string Name;
        public int BCId;
        public int CostPower;
        public int AddPExp;
        public int AddHexp;
        public string Desc;
        public int BattleLimit;
        public int OrderId;
        public int DropMoney;
        public double PosX;
        public double PosY;
        public string IconName;
        public double AttackerChangeNum;
        public double DefenderChangeNum;
        /// <summary>
        /// ࡰ and parentId both return BCId.
        /// </summary>
        public int ࡰ { get { return BCId; } }
        public string copyName { get { return Name; } }
        public int parentId { get { return BCId; } }
        public int cpIndex { get { return OrderId; } }
        /// <summary>
        /// global:: is needed because inside this class the bare name CopyType resolves to the int
        /// property below, not the type.
        /// </summary>
        public global::CopyType copyType;
        public global::CopyType dictCopyClass { get { return copyType; } }
        // The class (Dict_Class id) and the event prop of a copy are those of its chapter.
        public int CType { get { DictBigCopy chapter = Dao.DictBigCopyDao.GetModel(BCId); return chapter != null ? chapter.CopyClassId : 0; } }
        public int heroType { get { return CType; } }
        /// <summary>
        /// Returns 0 when no chapter exists for BCId. BattleType, CopyType and outAmount simply
        /// return this value.
        /// </summary>
        public int DictEventTypeId { get { DictBigCopy chapter = Dao.DictBigCopyDao.GetModel(BCId); return chapter != null ? chapter.CopyPropId : 0; } }
        public int BattleType { get { return DictEventTypeId; } }
        public int CopyType { get { return DictEventTypeId; } }
        public int outAmount { get { return DictEventTypeId; } }
    }
}
