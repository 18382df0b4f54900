/*
 * Gives the rich-text colors extra names. Each property returns a color held elsewhere in this
 * partial class and reads it on every call.
 */
using UnityEngine;

public partial class RichTextColorData
{
    /// <summary>
    /// WHITE is a settable static field, so assigning it also changes what cfn returns.
    /// </summary>
    public static Color WHITE = new Color(255f, 255f, 255f);
    public static Color cfn { get { return WHITE; } }
    public static Color cfm { get { return color_Red; } }
    public static Color ࢆ { get { return color_LightGreen; } }

    public static Color add { get { return color_LightGreen; } }
    public static Color GREEN { get { return color_LightGreen; } }
    public static Color RICH_TEXT_COLOR_DEFINE_GREEN { get { return color_LightGreen; } }
    public static Color sRelationColor { get { return color_LightGreen; } }
    public static Color tag { get { return color_darkYellow; } }
    public static Color YELLOW { get { return color_Yellow; } }
    public static Color yellow { get { return color_Yellow; } }
    public static Color GRAY { get { return color_Gray; } }
    public static Color sRelationIncompleteColor { get { return color_Gray; } }
    public static Color colorRed { get { return color_Red; } }
    public static Color RICH_TEXT_COLOR_DEFINE_RED { get { return color_Red; } }
}
