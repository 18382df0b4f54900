namespace Com.Cyvenex.H1.DictEnum
{
    // ClassId values of Dict_Class for the kinds of battle (CopyClassId of Dict_BigCopy, the "Class" of the
    // hero selection page).
    public enum DictClassEnum
    {
        HeroCopy = 12,
        PVP = 19,
        NormalCopy = 20,
        EliteCopy = 22,
        TimeCopy = 23,
        LongCopy = 24,
        Mineral = 25,
        WorldBoss = 26
    }
}
