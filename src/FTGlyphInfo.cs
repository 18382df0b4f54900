/*
 * Serializable records for a glyph's atlas rectangle, placement offsets, advance and kerning list,
 * plus a two-glyph kerning offset.
 */
using UnityEngine;

[System.Serializable]
public class FTGlyphInfo {
	public int GlyphCode;
	public int GlyphIndex;
	public int x;
	public int y;
	public int width;
	public int height;
	public int offsetX;
	public int offsetY;
	public int advance;
	public FTKerningInfo[] m_Kernings;
}

[System.Serializable]
public class FTKerningInfo{
	public int FirstGlyphIndex;
	public int SecondGlyphIndex;
	public int kerningOffset;
}
