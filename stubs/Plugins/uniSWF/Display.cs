// Stand-in for the uniSWF plug-in (pumpkin.display): the display tree, movie clips with frames, labels and frame scripts.
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine;
using pumpkin.events;
using pumpkin.geom;
using pumpkin.swf;
using pumpkin.swf.vm;
using pumpkin.ui;

namespace pumpkin.display
{
	public class DisplayObject : EventDispatcher
	{
		public string name;
		public DisplayObjectContainer parent;
		public DisplayObjectContainer stage;
		public float x, y, scaleX = 1, scaleY = 1, rotation;
		public Rect bounds;
		public float appScaleX = 1, appScaleY = 1;
		private MovieClipContainer _container;
		private readonly Matrix _fullMatrix = new Matrix();

		public MovieClipContainer container
		{
			get { return _container != null ? _container : parent != null ? parent.container : null; }
			set { _container = value; }
		}

		public virtual void updateBounds()
		{
			// Every object that does not override this gets an empty rectangle, unlike the
			// plug-in, which sizes an object by what it draws. So a container holding only such
			// objects keeps empty bounds.
			bounds = new Rect();
		}

		public Matrix _fastGetFullMatrixRef()
		{
			float r = rotation * Mathf.Deg2Rad, cos = (float)Math.Cos(r), sin = (float)Math.Sin(r);
			Matrix m = _fullMatrix;
			m.a = scaleX * cos; m.b = scaleX * sin; m.c = -scaleY * sin; m.d = scaleY * cos; m.tx = x; m.ty = y;
			if (parent != null) m.setConcat(parent._fastGetFullMatrixRef(), m.clone());
			return m;
		}

		internal virtual void enterFrame() { }
	}

	public class DisplayObjectContainer : DisplayObject
	{
		internal readonly List<DisplayObject> children = new List<DisplayObject>();

		public DisplayObject addChild(DisplayObject child)
		{
			if (child.parent != null) child.parent.children.Remove(child);
			child.parent = this;
			child.stage = stage;
			children.Add(child);
			return child;
		}

		public DisplayObject getChildByName(string name)
		{
			foreach (DisplayObject child in children)
				if (child.name == name) return child;
			return null;
		}

		public T getChildByName<T>(string name) where T : DisplayObject
		{
			return getChildByName(name) as T;
		}

		public override void updateBounds()
		{
			base.updateBounds();
			foreach (DisplayObject child in children)
			{
				child.updateBounds();
				Rect cb = child.bounds;
				if (cb.width == 0 && cb.height == 0) continue;
				if (bounds.width == 0 && bounds.height == 0) bounds = cb;
				else Rectangle.extendBounds(ref bounds, cb.x, cb.y, cb.width, cb.height);
			}
		}

		internal override void enterFrame()
		{
			foreach (DisplayObject child in children.ToArray()) child.enterFrame();
		}
	}

	public class Graphics
	{
		public Vector2 _globalBoundsMin;
		public Vector2 _globalBoundsMax;
	}

	public class TextureManager
	{
		public static TextureManager instance;

		public TextureManager()
		{
			instance = this;
		}
	}

	public class MovieClipContainer
	{
		public MovieClipBehaviour dislayContainer;
	}

	// Hosts a movie clip on a game object and advances its timeline from the player loop, one frame per MovieClipPlayer.g_Timeout ms.
	public class MovieClipBehaviour : MonoBehaviour
	{
		private MovieClip _movieClip;
		private float elapsedMs;

		public MovieClip movieClip
		{
			get { return _movieClip; }
			set { _movieClip = value; value.container = new MovieClipContainer { dislayContainer = this }; }
		}

		void Update()
		{
			if (_movieClip == null) return;
			elapsedMs += Time.deltaTime * 1000f;
			while (elapsedMs >= MovieClipPlayer.g_Timeout)
			{
				elapsedMs -= MovieClipPlayer.g_Timeout;
				_movieClip.enterFrame();
			}
		}
	}

	public class MovieClip : MovieClipPlayer
	{
		protected bool _initComplete = true;
		public MovieClip skinHost;
		public MovieClipLayout guiLayout;
		public int currentFrame = 1;
		public int totalFrames = 1;
		public bool isPlaying;
		public readonly Dictionary<string, int> labels = new Dictionary<string, int>();

		public MovieClip() : base(null, null) { }

		protected void initUri(SwfURI uri)
		{
			SwfAssetContext ctx;
			if (!SWF_DATA_RESOURCE_LIST.TryGetValue(uri.swf, out ctx))
			{
				ctx = swfResourceLoader.loadSWF(uri.swf);
				if (ctx != null && !MOVIECLIP_ENHANCEMENT_DISABLE_CONTEXT_CACHE) SWF_DATA_RESOURCE_LIST[uri.swf] = ctx;
			}
			List<SimpleActionOP> ops = ctx != null ? ctx.getScript(uri.linkage) : null;
			if (ops == null)
			{
				Debug.LogError("MovieClip: symbol not found: " + uri.swf + ":" + uri.linkage);
				return;
			}
			swf = ctx;
			linkage = uri.linkage;
			skinHost = this;
			// Frame scripts are blocks named by their frame number; a LabelOP inside one names that frame.
			int frame = 0;
			foreach (SimpleActionOP op in ops)
			{
				string block = SimpleActionVM.blockName(op), label = SimpleActionVM.frameLabel(op);
				if (block != null) frame = int.TryParse(block, out frame) ? frame : 0;
				if (frame > totalFrames) totalFrames = frame;
				if (label != null && frame > 0 && !labels.ContainsKey(label)) labels[label] = frame;
			}
			_initComplete = true;
			isPlaying = totalFrames > 1;
			runFrameScript(1);
		}

		public void play() { isPlaying = true; }

		public void stop() { isPlaying = false; }

		public void gotoAndPlay(object frameIndexOrLabel) { go(frameIndexOrLabel, true); }

		public void gotoAndStop(object frameIndexOrLabel) { go(frameIndexOrLabel, false); }

		private void go(object target, bool playing)
		{
			int frame = frameOf(target);
			if (TRACE_MOVIECLIP) Debug.Log("MovieClip " + name + " goto " + target + " -> " + frame);
			if (frame < 1)
			{
				Debug.LogWarning("MovieClip " + name + ": no frame or label " + target);
				return;
			}
			isPlaying = playing;
			currentFrame = frame;
			runFrameScript(frame);
		}

		private int frameOf(object target)
		{
			int n;
			string s = target as string;
			if (s != null)
			{
				if (labels.TryGetValue(s, out n)) return n;
				int best = 0;
				foreach (KeyValuePair<string, int> kv in labels)
					if ((best == 0 || kv.Value < best) && Regex.IsMatch(kv.Key, s)) best = kv.Value;
				if (best > 0) return best;
				if (!int.TryParse(s, out n)) return 0;
			}
			else n = Convert.ToInt32(target);
			return Mathf.Clamp(n, 1, totalFrames);
		}

		private void runFrameScript(int frame)
		{
			if (swf == null) return;
			SimpleActionVM vm = new SimpleActionVM();
			vm.runFrame(this, swf, frame.ToString(), vm.maxOp);
		}

		internal override void enterFrame()
		{
			if (isPlaying && totalFrames > 1)
			{
				currentFrame = currentFrame % totalFrames + 1;
				runFrameScript(currentFrame);
			}
			base.enterFrame();
		}
	}
}
