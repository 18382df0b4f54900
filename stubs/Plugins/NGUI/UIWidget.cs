// NGUI replacement: UIWidget, UILabel, UIBasicSprite, UISprite, UITexture, UIAtlas (widgets keep their values; no drawing).
using System.Text.RegularExpressions;
using UnityEngine;

public class UIWidget : MonoBehaviour
{
    public enum Pivot { TopLeft, Top, TopRight, Left, Center, Right, BottomLeft, Bottom, BottomRight }

    public Pivot pivot = Pivot.Center;
    public int depth;
    public Color color = Color.white;
    public float ing { get => alpha; set => alpha = value; }
    protected int mWidth = 100, mHeight = 100;

    public virtual int width { get => mWidth; set => mWidth = Mathf.Max(value, 2); }
    public virtual int height { get => mHeight; set => mHeight = Mathf.Max(value, 2); }
    public float alpha { get => color.a; set { Color c = color; c.a = value; color = c; } }

    public void SetDimensions(int w, int h) { width = w; height = h; }

    internal static Vector2 PivotOffset(Pivot p) => new Vector2((int)p % 3 * 0.5f, 1f - (int)p / 3 * 0.5f);

    // Local rectangle the widget covers: (left, bottom, right, top).
    public Vector4 drawingDimensions
    {
        get
        {
            Vector2 po = PivotOffset(pivot);
            float x0 = -po.x * width, y0 = -po.y * height;
            return new Vector4(x0, y0, x0 + width, y0 + height);
        }
    }

    public virtual void MakePixelPerfect()
    {
        Vector3 p = transform.localPosition;
        transform.localPosition = new Vector3(Mathf.Round(p.x), Mathf.Round(p.y), Mathf.Round(p.z));
    }
}

public class UILabel : UIWidget
{
    /// <summary>
    /// Only six-digit color tags and [-] are stripped before measuring in this stub, while NGUI's
    /// UILabel also parses tags such as [b], [i] and eight-digit colors.
    /// </summary>
    static readonly Regex markup = new Regex(@"\[[0-9a-fA-F]{6}\]|\[-\]");
    string mText = "";
    /// <summary>
    /// The font size is fixed at 16 here, while NGUI's UILabel lets fontSize be set.
    /// </summary>
    const int fontSize = 16;
    public int spacingY;
    public FontStyle fontStyle = FontStyle.Normal;
    public string ipn { get => text; set => text = value; }

    public string text { get => mText; set => mText = value ?? ""; }

    // Size of the text as printed: each line wraps at the widget width; wide characters take fontSize, ASCII half of it.
    public Vector2 printedSize
    {
        get
        {
            if (mText.Length == 0) return Vector2.zero;
            float maxX = 0f;
            int lines = 0;
            foreach (string line in markup.Replace(mText, "").Split('\n'))
            {
                float x = 0f;
                foreach (char ch in line) x += ch < 128 ? fontSize * 0.5f : fontSize;
                int n = mWidth > 0 && x > mWidth ? Mathf.CeilToInt(x / mWidth) : 1;
                lines += n;
                maxX = Mathf.Max(maxX, n > 1 ? mWidth : x);
            }
            return new Vector2(maxX, lines * fontSize + (lines - 1) * spacingY);
        }
    }

    // The label's height follows its text.
    public override int height { get => mText.Length == 0 ? mHeight : Mathf.Max(2, Mathf.CeilToInt(printedSize.y)); set => mHeight = Mathf.Max(value, 2); }

    public override void MakePixelPerfect()
    {
        base.MakePixelPerfect();
        if (mText.Length > 0) width = Mathf.CeilToInt(printedSize.x);
    }
}

/// <summary>
/// This atlas holds no sprites or material, unlike NGUI's UIAtlas.
/// </summary>
public class UIAtlas : MonoBehaviour { }

public class UIBasicSprite : UIWidget
{
    float mFillAmount = 1f;
    public float fillAmount { get => mFillAmount; set => mFillAmount = Mathf.Clamp01(value); }
}

public class UISprite : UIBasicSprite
{
    public UIAtlas atlas;
    public string atlasName;
    public string spriteName;
    public string ࡥ { get => spriteName; set => spriteName = value; }
    public UIAtlas ࡩ { get => atlas; set => atlas = value; }
}

public class UITexture : UIBasicSprite
{
    public Texture mainTexture;
    public Rect uvRect = new Rect(0f, 0f, 1f, 1f);

    public override void MakePixelPerfect()
    {
        base.MakePixelPerfect();
        if (mainTexture != null) SetDimensions(mainTexture.width, mainTexture.height);
    }
}
