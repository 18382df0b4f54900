using UnityEngine;

/// <summary>
/// Colors hold 0 to 255 numbers, not Unity's 0 to 1 range, because GetColoredRichText writes each
/// component as a two-digit hex value.
/// </summary>
public partial class RichTextColorData
{
    /// <summary> 红 </summary>
    public static Color color_Red = new Color(255f, 0f,0f);

    /// <summary> 黑 </summary>
    public static Color color_Black = new Color(0, 0, 0);

    /// <summary> 黄 </summary>
    public static Color color_Yellow = new Color(252f, 200f, 24f);

    /// <summary> 深黄 </summary>
    public static Color color_darkYellow = new Color(243f, 142f, 6f);

    /// <summary>灰色 未激活技能名称颜色/special_attr </summary>
    public static Color color_Gray = new Color(159f, 144f, 139f);

    /// <summary> 紫 唐门</summary>
    public static Color color_Magenta = new Color(255f, 0f, 255f);

    /// <summary> 蓝 少林</summary>
    public static Color color_Cyan = new Color(86f, 170f, 255f);

    /// <summary> 橙 逍遥</summary>
    public static Color color_Orange = new Color(255f, 211f, 155f);

    /// <summary> 深红 </summary>
    public static Color color_DarkRed = new Color(81f, 30f, 30f);

    /// <summary>深绿  </summary>
    public static Color color_DarkGreen = new Color(16f, 114f, 25f);

    /// <summary>浅绿 </summary>
    public static Color color_LightGreen = new Color(170f, 255f, 86f);


    /// <summary>
    /// 把字符串转换成有颜色的富文本字符串
    /// </summary>
    /// <param name="name"> 要处理的字符串</param>
    /// <param name="color">指定的颜色</param>
    public static string GetColoredRichText(string name, Color color)
    {
        string result = "[".ToString();
        // Components are cast to int and written in hex. For example, (252, 200, 24) gives
        // "fcc818", so the result is "[fcc818]name[-]". The ":2" specifiers have no effect on
        // strings, and a component above 255 would produce three digits.
        result += string.Format("{0:2}{1:2}{2:2}", System.Convert.ToString((int)color.r, 16).PadLeft(2, '0'), System.Convert.ToString((int)color.g, 16).PadLeft(2, '0'), System.Convert.ToString((int)color.b, 16).PadLeft(2, '0'));
        result += "]".ToString();
        result += name;
        result += "[-]".ToString();
        return result;
    }
}
