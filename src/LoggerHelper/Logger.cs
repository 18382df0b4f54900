namespace LoggerHelper
{
    // The battle states alias it (using Logger = LoggerHelper.Logger) and log through Debug.
    public static class Logger
    {
    }
}
