// Stand-in for the uniSWF plug-in (pumpkin.geom): the Flash-style 2D affine matrix and bounds helpers.
using UnityEngine;

namespace pumpkin.geom
{
	public class Matrix
	{
		public float a = 1, b, c, d = 1, tx, ty;

		public Matrix clone()
		{
			return new Matrix { a = a, b = b, c = c, d = d, tx = tx, ty = ty };
		}

		// this = this applied after m (a point goes through m first).
		internal void setConcat(Matrix p, Matrix m)
		{
			float na = p.a * m.a + p.c * m.b, nb = p.b * m.a + p.d * m.b;
			float nc = p.a * m.c + p.c * m.d, nd = p.b * m.c + p.d * m.d;
			float ntx = p.a * m.tx + p.c * m.ty + p.tx, nty = p.b * m.tx + p.d * m.ty + p.ty;
			a = na; b = nb; c = nc; d = nd; tx = ntx; ty = nty;
		}

		public void invert()
		{
			float det = a * d - b * c;
			float na = d / det, nb = -b / det, nc = -c / det, nd = a / det;
			float ntx = (c * ty - d * tx) / det, nty = (b * tx - a * ty) / det;
			a = na; b = nb; c = nc; d = nd; tx = ntx; ty = nty;
		}

		public Vector2 transformPoint(Vector2 p)
		{
			return new Vector2(a * p.x + c * p.y + tx, b * p.x + d * p.y + ty);
		}
	}

	public class Rectangle
	{
		public static void extendBounds(ref Rect r, float x, float y, float width, float height)
		{
			float x0 = Mathf.Min(r.x, x), y0 = Mathf.Min(r.y, y);
			float x1 = Mathf.Max(r.x + r.width, x + width), y1 = Mathf.Max(r.y + r.height, y + height);
			r.x = x0; r.y = y0; r.width = x1 - x0; r.height = y1 - y0;
		}
	}
}
