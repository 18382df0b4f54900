namespace Com.Cyvenex.H1.DictEnum
{
    // TTId values of Dict_Task_Type.
    public enum DictTaskTypeEnum
    {
        All = 0
    }
}
