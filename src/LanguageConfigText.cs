// Text ids of the lottery box counters and costs.
public static class LanguageConfigText
{
    public const int _2401 = 2401;
    public const int _2402 = 2402;
    public const int _2403 = 2403;
    public const int _2404 = 2404;
}
