namespace Com.Cyvenex.H1.DictEnum
{
    // CopyClassId values of Dict_BigCopy (ClassId of Dict_Class).
    public enum DictClassEnum
    {
        NormalCopy = 1,
        EliteCopy = 2,
        HeroCopy = 3,
        TimeCopy = 4,
        LongCopy = 5,
        PVP = 6,
        WorldBoss = 7,
        Mineral = 8
    }
}
