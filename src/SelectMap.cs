using Com.Cyvenex.H1.DictEnum;

/// Builds the option string of the stage map page ("SelectMap2"): copy class, chapter, copy and whether the map slides to it.
public static class SelectMap
{
    public static string GetOption(DictClassEnum copyClass, int chapterId, int copyId, bool slide = true)
    {
        return "class=" + (int)copyClass + "&chapter=" + chapterId + "&copyId=" + copyId + "&slid=" + (slide ? 1 : 0);
    }

    public static string GetOptionDefault()
    {
        return GetOption(DictClassEnum.NormalCopy, -1, -1, false);
    }
}
