/// Option strings of the special stage pages ("SelectTaohua", "SelectZongmen").
public static class SelectSpeBase
{
    public static string GetDefault()
    {
        return string.Empty;
    }
}
