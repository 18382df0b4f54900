// Stand-in for the uniSWF plug-in (pumpkin.swf.vm): the frame-script VM that runs action ops on a movie clip.
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using pumpkin.display;
using pumpkin.ui;
using pumpkin.utils;

namespace pumpkin.swf.vm
{
	public abstract class SimpleActionOP
	{
		public abstract void run(SimpleActionVM vm);
	}

	// A script is a list of ops; a LabelBlockOP starts a named block (a frame script or a state) that runs until the
	// BlocEndOP that sets blockLevel to -1. Run without a name, the top level runs and block bodies are skipped.
	public class SimpleActionVM
	{
		public MovieClip movieClip;
		public List<SimpleActionOP> states;
		public SafeHashtable constants;
		public SwfAssetContext swf;
		public int maxOp = 10000;
		public int blockLevel;
		public string state;

		private readonly Stack<object[]> saved = new Stack<object[]>();

		public void pushState(string name)
		{
			saved.Push(new object[] { movieClip, states, constants, swf, blockLevel, state });
			state = name;
		}

		public void popState()
		{
			object[] s = saved.Pop();
			movieClip = (MovieClip)s[0];
			states = (List<SimpleActionOP>)s[1];
			constants = (SafeHashtable)s[2];
			swf = (SwfAssetContext)s[3];
			blockLevel = (int)s[4];
			state = (string)s[5];
		}

		public void runFrame(MovieClip mc, SwfAssetContext swf, string name, int maxOp)
		{
			this.swf = swf;
			if (mc == null || swf == null) return;
			run(mc, swf.getScript(mc.linkage), name, swf.constants, maxOp);
		}

		public void runFrame(MovieClip mc, List<SimpleActionOP> ops, string name, SafeHashtable consts)
		{
			run(mc, ops, name, consts, maxOp);
		}

		private void run(MovieClip mc, List<SimpleActionOP> ops, string name, SafeHashtable consts, int limit)
		{
			movieClip = mc;
			states = ops;
			constants = consts;
			if (ops == null) return;
			int i = 0;
			blockLevel = 0;
			if (!string.IsNullOrEmpty(name))
			{
				i = ops.FindIndex(o => blockName(o) == name) + 1;
				if (i == 0) return;
				blockLevel = 1;
			}
			for (int n = 0; i < ops.Count; i++)
			{
				SimpleActionOP op = ops[i];
				if (blockName(op) != null)
				{
					if (blockLevel > 0) break;
					i = ops.FindIndex(i, o => o.GetType().Name == "BlocEndOP");
					if (i < 0) break;
					continue;
				}
				if (++n > limit)
				{
					Debug.LogError("SimpleActionVM: more than " + limit + " ops in '" + name + "'");
					break;
				}
				op.run(this);
				if (blockLevel < 0) break;
			}
		}

		internal static string blockName(SimpleActionOP op) { return field(op, "LabelBlockOP"); }

		internal static string frameLabel(SimpleActionOP op) { return field(op, "LabelOP"); }

		// The marker ops live in the game assembly, built after this one, so they are known here by name.
		private static string field(SimpleActionOP op, string kind)
		{
			if (op == null || op.GetType().Name != kind) return null;
			FieldInfo f = op.GetType().GetField("labelName");
			return f != null ? (string)f.GetValue(op) : null;
		}
	}
}

namespace pumpkin.swf.vm.ops
{
	// Gives the movie clip the layout that the Gui* ops of it and of its children act on.
	public class GuiInitOP : SimpleActionOP
	{
		public override void run(SimpleActionVM vm)
		{
			if (vm.movieClip.guiLayout == null) vm.movieClip.guiLayout = new MovieClipLayout();
		}

		public static MovieClipLayout getLayout(MovieClip mc)
		{
			for (DisplayObject o = mc; o != null; o = o.parent)
			{
				MovieClip m = o as MovieClip;
				if (m != null && m.guiLayout != null) return m.guiLayout;
			}
			return null;
		}

		public static Vector2 calcScreenSize(MovieClip mc)
		{
			return new Vector2(Screen.width / mc.appScaleX, Screen.height / mc.appScaleY);
		}
	}
}
