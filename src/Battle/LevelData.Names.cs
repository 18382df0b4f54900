/*
 * Read-only aliases: ࢼ, cej and cel return targetCopyType, inCopyId and starNum.
 */
namespace Battle
{
    public partial class LevelData
    {
        public CopyType ࢼ { get { return targetCopyType; } }
        public int cej { get { return inCopyId; } }
        public float cel { get { return starNum; } }
    }
}
