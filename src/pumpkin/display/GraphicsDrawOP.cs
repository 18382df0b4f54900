/*
 * Holds the per-draw state for a piece of graphics (vertices, UVs, colors, material, texture
 * transform and tile placement) and two helpers that work on it. calcClipping maps an object
 * rectangle back through the inverse of a sprite's full matrix and intersects it with the tile
 * rectangle at tileX, tileY, sized scaleX by tileClippingY. calcFromUV turns a point into a
 * texture coordinate through mat_smootTextureTransform and the size of the material's main
 * texture.
 */
using UnityEngine;
using pumpkin.geom;
using pumpkin.displayInternal;

namespace pumpkin.display
{
	public class GraphicsDrawOP{
		
		/// <summary>
		/// Scratch matrix shared by every instance; each calcClipping call overwrites it, so its
		/// value carries no meaning between calls.
		/// </summary>
		private static Matrix _calcClippingMatrix = new Matrix();
		private Rect _g_calcClipping_result = new Rect();
		private Rect _g_calcClipping_b = new Rect();
		
		public Rect localBounds;
		public float scaleX;
		public bool isTile;
	public float tileClippingY;
	public float rotation;
		public Color[] colors;
		public Vector2[] uvs;
		public Vector3[] verts;
		public Vector3[] vertsUntransformed;
		public float hue;
		public Color color = Color.white;
		public Material mat;
		public Matrix mat_smootTextureTransform;
		public int smootTextureType;
		public SimpleVectorShape vectorShape;
		public Rect objectBounds;
		
		public object vectorClipper;
	public float tileX;
	public float tileY;
		public float rx;
		public float ry;

		internal Rect calcClipping (Sprite doc, Rect objectRect)
		{
			Matrix fullMatrix = doc._fastGetFullMatrixRef ();
			_calcClippingMatrix.a = fullMatrix.a;
			_calcClippingMatrix.b = fullMatrix.b;
			_calcClippingMatrix.c = fullMatrix.c;
			_calcClippingMatrix.d = fullMatrix.d;
			_calcClippingMatrix.tx = fullMatrix.tx;
			_calcClippingMatrix.ty = fullMatrix.ty;
			// The copy is inverted rather than the matrix returned by _fastGetFullMatrixRef, which
			// keeps the sprite's own matrix unchanged.
			_calcClippingMatrix.invert ();
			float transformedCenterX = objectRect.x * _calcClippingMatrix.a + objectRect.y * _calcClippingMatrix.c + _calcClippingMatrix.tx;
			float transformedCenterY = objectRect.x * _calcClippingMatrix.b + objectRect.y * _calcClippingMatrix.d + _calcClippingMatrix.ty;
			// The size is the axis-aligned box around all four mapped corners, so rotation,
			// skew and mirroring are all covered.
			float b_width = Mathf.Abs (_calcClippingMatrix.a) * objectRect.width + Mathf.Abs (_calcClippingMatrix.c) * objectRect.height;
			float b_height = Mathf.Abs (_calcClippingMatrix.b) * objectRect.width + Mathf.Abs (_calcClippingMatrix.d) * objectRect.height;

			
			float ax0 = tileX;
			float ay0 = tileY;
			
			// Negative matrix terms move the box's minimum corner left or up. Example: an a of -2
			// and a width of 10 give a*width = -20, so bx0 lies 20 left of the mapped point while
			// b_width is 20.
			float bx0 = transformedCenterX + Mathf.Min (0f, _calcClippingMatrix.a * objectRect.width) + Mathf.Min (0f, _calcClippingMatrix.c * objectRect.height);
			float by0 = transformedCenterY + Mathf.Min (0f, _calcClippingMatrix.b * objectRect.width) + Mathf.Min (0f, _calcClippingMatrix.d * objectRect.height);
			
			float ax1 = ax0 + scaleX;
			float ay1 = ay0 + tileClippingY;
			
			float bx1 = bx0 + b_width;
			float by1 = by0 + b_height;
			
			float ix0 = (ax0 < bx0) ? bx0 : ax0;
			
			float ix1 = (ax1 > bx1) ? bx1 : ax1;
			
			// A span that is empty or only touching returns _g_calcClipping_result instead of an
			// intersection; this method never writes that field.
			if (ix1 <= ix0) {
				return _g_calcClipping_result;
			}
			
			float iy0 = (ay0 < by0) ? by0 : ay0;
			
			float iy1 = (ay1 > by1) ? by1 : ay1;
			
			if (iy1 <= iy0) {
				return _g_calcClipping_result;
			}
			
			
			// The same field is reused on every call; Rect is a struct, so each caller receives a
			// copy.
			_g_calcClipping_b.x = ix0;
			_g_calcClipping_b.y = iy0;
			_g_calcClipping_b.width = ix1 - ix0;
			_g_calcClipping_b.height = iy1 - iy0;
			
			
			return _g_calcClipping_b;
		}

        public Vector2 calcFromUV(float cutpointX, float cutpointY)
        {
            cutpointX -= rx;
            cutpointY -= ry;

            Texture srcTexture = mat.mainTexture;

            Vector2 srcPoint = mat_smootTextureTransform.transformPoint(new Vector2(cutpointX, cutpointY));

            // V is flipped because Unity texture coordinates start at the bottom. Example: on a
            // 256 by 256 texture, srcPoint (64, 64) gives (0.25, 0.75).
            return new Vector2(srcPoint.x / srcTexture.width, 1.0f - (srcPoint.y / srcTexture.height));
        }
    }
}
