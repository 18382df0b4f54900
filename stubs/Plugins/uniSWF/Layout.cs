// Stand-in for the uniSWF plug-in (pumpkin.ui): the GUI layout that picks the profile nearest the screen size and places and scales elements.
using System;
using System.Collections.Generic;
using UnityEngine;
using pumpkin.display;
using pumpkin.swf;

namespace pumpkin.ui
{
	public class MovieClipLayout
	{
		public MovieClip skinHost;
		public SwfAssetContext swfLayoutProfile;
		public string profile;

		private readonly List<KeyValuePair<string, Vector2>> frames = new List<KeyValuePair<string, Vector2>>();
		private readonly Dictionary<DisplayObject, float[]> original = new Dictionary<DisplayObject, float[]>();
		private readonly Dictionary<DisplayObject, Vector2> scaleBase = new Dictionary<DisplayObject, Vector2>();
		private readonly HashSet<DisplayObject> ignored = new HashSet<DisplayObject>();
		private MovieClip target;
		private Vector2 screen = new Vector2(Screen.width, Screen.height);
		private Vector2 designSize;
		private Vector2 originalSize;

		// sizeHeightWidth: x is the height and y the width the frame was drawn for.
		public void setLayoutFrame(MovieClip mc, object profile, Vector2 sizeHeightWidth)
		{
			target = mc;
			frames.Add(new KeyValuePair<string, Vector2>(Convert.ToString(profile), new Vector2(sizeHeightWidth.y, sizeHeightWidth.x)));
		}

		public void resizeScreen(Vector2 size)
		{
			screen = size;
		}

		public void onResizeHandleLayoutProfile()
		{
			if (frames.Count == 0) return;
			KeyValuePair<string, Vector2> best = frames[0];
			foreach (KeyValuePair<string, Vector2> f in frames)
				if (distance(f.Value) < distance(best.Value)) best = f;
			profile = best.Key;
			designSize = best.Value;
			Vector2 from = originalSize.x > 0 ? originalSize : designSize;
			if (target == null || from.x <= 0 || from.y <= 0) return;
			foreach (DisplayObject child in target.children)
			{
				if (ignored.Contains(child)) continue;
				float[] o = originalOf(child);
				child.x = o[0] * screen.x / from.x;
				child.y = o[1] * screen.y / from.y;
			}
		}

		public void _captureLayoutOriginalProps(MovieClip mc)
		{
			foreach (DisplayObject child in mc.children) original[child] = new float[] { child.x, child.y };
			originalSize = screen;
		}

		public void layoutIgnore(DisplayObject obj)
		{
			ignored.Add(obj);
		}

		public void autoScaleHorizontally(DisplayObject obj)
		{
			obj.scaleX = scaleOf(obj).x * ratio().x;
		}

		public void autoScaleVertically(DisplayObject obj)
		{
			obj.scaleY = scaleOf(obj).y * ratio().y;
		}

		public void autoScalePortraitLandscape(DisplayObject obj)
		{
			Vector2 r = ratio();
			scale(obj, Mathf.Min(r.x, r.y));
		}

		public void autoScaleBackground(DisplayObject obj)
		{
			Vector2 r = ratio();
			scale(obj, Mathf.Max(r.x, r.y));
		}

		private void scale(DisplayObject obj, float s)
		{
			Vector2 o = scaleOf(obj);
			obj.scaleX = o.x * s;
			obj.scaleY = o.y * s;
		}

		private float distance(Vector2 size)
		{
			return Mathf.Abs(size.x - screen.x) + Mathf.Abs(size.y - screen.y);
		}

		// Screen size over the size the current layout frame was drawn for; 1 while no frame is chosen.
		private Vector2 ratio()
		{
			return designSize.x > 0 && designSize.y > 0 ? new Vector2(screen.x / designSize.x, screen.y / designSize.y) : new Vector2(1, 1);
		}

		private float[] originalOf(DisplayObject obj)
		{
			float[] o;
			if (!original.TryGetValue(obj, out o)) original[obj] = o = new float[] { obj.x, obj.y };
			return o;
		}

		private Vector2 scaleOf(DisplayObject obj)
		{
			Vector2 o;
			if (!scaleBase.TryGetValue(obj, out o)) scaleBase[obj] = o = new Vector2(obj.scaleX, obj.scaleY);
			return o;
		}
	}
}
