namespace Com.Cyvenex.H1.DictEnum
{
    // Module ids of Dict_Module.
    public enum DictModuleEnum
    {
        LONG_COPY = 8
    }
}
