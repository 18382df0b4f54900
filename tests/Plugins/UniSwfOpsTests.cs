/*
 * Tests the SWF frame-script ops run by SimpleActionVM, plus the bounds, stage and default
 * settings of the display classes. Clip stores an op list under a symbol of a newly named swf in
 * MovieClipPlayer's static resource list and builds a NullMovieClip from it. Block wraps ops
 * between a LabelBlockOP and a BlocEndOP. In these tests, blocks named "1", "2" and "3" are frames
 * with those numbers, and blocks with other names are scripts that runFrame or an event runs by
 * name. VM binds a new VM to a clip and its swf, and each op's run acts through it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using pumpkin.display;
using pumpkin.events;
using pumpkin.geom;
using pumpkin.swf;
using pumpkin.swf.vm;
using pumpkin.swf.vm.ops;
using pumpkin.system.defaults;
using pumpkin.swf.swfFormat.version8;
using Xunit;

namespace Tests.Plugins
{
	// The first commit's frame-script ops (src/pumpkin/swf/vm/ops) run in the uniSWF stand-in's VM on movie clips
	// made from a symbol's op list by NullMovieClip.
	public class UniSwfOpsTests
	{
		/// <summary>
		/// The static counter gives every clip a swf name of its own, so its entry in the shared
		/// static resource list never replaces another's.
		/// </summary>
		private static int swfCount;

		private static NullMovieClip Clip(params SimpleActionOP[] ops)
		{
			string swf = "test" + (++swfCount) + ".swf";
			SwfAssetContext ctx = new SwfAssetContext();
			ctx.symbols["Sym"] = new List<SimpleActionOP>(ops);
			MovieClipPlayer.SWF_DATA_RESOURCE_LIST[swf] = ctx;
			return new NullMovieClip(swf + ":Sym");
		}

		private static SimpleActionOP[] Block(string name, params SimpleActionOP[] body)
		{
			List<SimpleActionOP> ops = new List<SimpleActionOP> { new LabelBlockOP { labelName = name } };
			ops.AddRange(body);
			ops.Add(new BlocEndOP());
			return ops.ToArray();
		}

		private static SimpleActionOP[] Join(params SimpleActionOP[][] parts)
		{
			List<SimpleActionOP> ops = new List<SimpleActionOP>();
			foreach (SimpleActionOP[] p in parts) ops.AddRange(p);
			return ops.ToArray();
		}

		private static SimpleActionVM VM(MovieClip mc)
		{
			return new SimpleActionVM { movieClip = mc, swf = mc.swf };
		}

		[Fact]
		public void GotoOpsMoveToFramesByIndexLabelOrLabelPattern()
		{
			NullMovieClip mc = Clip(Join(Block("1", new StopActionOP()), Block("2", new LabelOP { labelName = "walk" }),
				Block("3", new LabelOP { labelName = "run_fast" })));
			// A new clip is on frame 1, and frame 1's StopActionOP has left it stopped.
			Assert.Equal(1, mc.currentFrame);
			Assert.False(mc.isPlaying);

			// The pattern "^run" matches the label "run_fast" in frame 3 and wins over the index
			// 2; the clip then plays.
			new GotoAndPlayActionOP { labelRegex = "^run", frameIndexOrLabel = 2 }.run(VM(mc));
			Assert.Equal(3, mc.currentFrame);
			Assert.True(mc.isPlaying);

			new GotoAndStopActionOP { frameIndexOrLabel = "walk" }.run(VM(mc));
			Assert.Equal(2, mc.currentFrame);
			Assert.False(mc.isPlaying);

			// With no frame or label given, the op leaves the clip on frame 2.
			new GotoAndStopActionOP().run(VM(mc));
			Assert.Equal(2, mc.currentFrame);
		}

		[Fact]
		public void PlayAndStopActOnNamedChildOrOnTheClip()
		{
			NullMovieClip mc = Clip(Join(Block("1", new StopActionOP()), Block("2")));
			NullMovieClip legs = Clip(Join(Block("1", new StopActionOP()), Block("2")));
			legs.name = "legs";
			mc.addChild(legs);

			// A named op acts only on the child of that name, not on the clip itself.
			new PlayActionOP { instanceName = "legs" }.run(VM(mc));
			Assert.True(legs.isPlaying);
			Assert.False(mc.isPlaying);

			// An unknown name raises no error, and an op with no name plays the clip itself.
			new PlayActionOP { instanceName = "nobody" }.run(VM(mc));
			new PlayActionOP().run(VM(mc));
			Assert.True(mc.isPlaying);

			new StopActionOP { instanceName = "legs" }.run(VM(mc));
			Assert.False(legs.isPlaying);
			Assert.True(mc.isPlaying);
			new StopActionOP().run(VM(mc));
			Assert.False(mc.isPlaying);
		}

		[Fact]
		public void BlocEndEndsAFrameScriptAndBlocksAreSkippedAtTopLevel()
		{
			// Frame 2's script stops the clip and ends at its BlocEndOP, so frame 3's PlayActionOP does not run with it.
			NullMovieClip mc = Clip(Join(Block("1"), Block("2", new LabelOP { labelName = "end" }, new StopActionOP()),
				Block("3", new PlayActionOP())));
			mc.gotoAndPlay("end");
			// The label "end" in frame 2's script moves the clip to frame 2.
			Assert.Equal(2, mc.currentFrame);
			Assert.False(mc.isPlaying);

			// Run without a name, the top level runs and skips the block bodies.
			SimpleActionVM vm = VM(mc);
			vm.runFrame(mc, new List<SimpleActionOP>(Join(Block("b", new PlayActionOP()), new SimpleActionOP[] { new GotoAndStopActionOP { frameIndexOrLabel = 1 } })), null, null);
			// Only the top-level goto ran, so the clip stops on frame 1 and is not playing.
			Assert.Equal(1, mc.currentFrame);
			Assert.False(mc.isPlaying);
		}

		[Fact]
		public void DispatchedEventRunsTheStateAddEventListenerRegistered()
		{
			// The second listener names a target that is not a child of the clip.
			NullMovieClip mc = Clip(Join(
				Block("1", new AddEventListenerOP { typeEvent = "hit", stateName = "onHit" },
					new AddEventListenerOP { typeEvent = "hit", stateName = "onHit", targetInstanceName = "missing" }, new StopActionOP()),
				Block("onHit", new GotoAndStopActionOP { frameIndexOrLabel = 3 }),
				Block("2"), Block("3")));
			Assert.Equal(1, mc.currentFrame);

			// An event type with no listener leaves the clip where it is.
			new DispatchEventActionOP("miss").run(VM(mc));
			Assert.Equal(1, mc.currentFrame);
			new DispatchEventActionOP("hit").run(VM(mc));
			// "hit" runs the onHit script, whose goto stops the clip on frame 3.
			Assert.Equal(3, mc.currentFrame);
		}

		[Fact]
		public void LayoutFrameChoosesNearestProfileMovesChildrenAndSkipsIgnored()
		{
			// The profiles are set relative to the current screen, so the numbers below hold at
			// any screen size.
			float w = Screen.width, h = Screen.height;
			List<CEvent> seen = new List<CEvent>();
			NullMovieClip mc = Clip(Join(Block("1"), Block("2"), Block("3"),
				Block("layout", new GuiInitOP(),
					new GuiLayoutIgnore { instanceName = "hud" },
					new GuiSetLayoutFrame { profile = "half", sizeForWidth = w / 2, sizeForHeight = h / 2 },
					new GuiSetLayoutFrame { profile = "huge", sizeForWidth = w * 4, sizeForHeight = h * 4 },
					new IfProfileOP { profileName = "half", target = "onHalf" },
					new IfProfileOP { profileName = "huge", target = "onHuge" }),
				Block("onHalf", new GotoAndStopActionOP { frameIndexOrLabel = 2 }),
				Block("onHuge", new GotoAndStopActionOP { frameIndexOrLabel = 3 })));
			DisplayObject a = mc.addChild(new DisplayObject { name = "a", x = 100, y = 50 });
			DisplayObject hud = mc.addChild(new DisplayObject { name = "hud", x = 10, y = 10 });
			mc.addEventListener(LayoutGUIEvent.LAYOUT_GUI, e => seen.Add(e));

			SimpleActionVM vm = VM(mc);
			// The half profile is off by a factor of 2 and the huge one by 4; half is chosen, and
			// children move by screen over profile: 100 becomes 200 and 50 becomes 100.
			vm.runFrame(mc, mc.swf, "layout", vm.maxOp);

			// Only the half profile's check matches, so onHalf's goto lands on frame 2.
			Assert.Equal(2, mc.currentFrame);
			Assert.Equal("half", mc.guiLayout.profile);
			Assert.Equal(200f, a.x, 3);
			Assert.Equal(100f, a.y, 3);
			// The hud child is excluded from layout and keeps x 10.
			Assert.Equal(10f, hud.x);
			// Two layout events reach the clip's listener during the one script run.
			Assert.Equal(2, seen.Count);
		}

		[Fact]
		public void AutoScaleOpsScaleNamedChildrenToTheScreen()
		{
			// The profile is w/2 wide and h/4 tall, so the screen is 2 times its width and 4 times
			// its height.
			float w = Screen.width, h = Screen.height;
			NullMovieClip mc = Clip(Join(Block("1", new StopActionOP()),
				Block("scale", new GuiInitOP(),
					new GuiSetLayoutFrame { profile = "p", sizeForWidth = w / 2, sizeForHeight = h / 4 },
					new GuiAutoScaleHorizontally { instanceName = "h" }, new GuiAutoScaleVertically { instanceName = "v" },
					new GuiAutoScalePortraitLandscape { instanceName = "pl" }, new GuiAutoscaleBackgroundOP { instanceName = "bg" },
					new GuiAutoScaleHorizontally { instanceName = "absent" })));
			DisplayObject hz = mc.addChild(new DisplayObject { name = "h" });
			DisplayObject vt = mc.addChild(new DisplayObject { name = "v" });
			DisplayObject pl = mc.addChild(new DisplayObject { name = "pl" });
			DisplayObject bg = mc.addChild(new DisplayObject { name = "bg" });

			SimpleActionVM vm = VM(mc);
			vm.runFrame(mc, mc.swf, "scale", vm.maxOp);

			// Horizontal scaling sets x to 2 and leaves y at 1; vertical scaling sets y to 4.
			Assert.Equal(2f, hz.scaleX, 3);
			Assert.Equal(1f, hz.scaleY, 3);
			Assert.Equal(4f, vt.scaleY, 3);
			// Portrait-landscape takes the smaller factor, 2, on both axes; the background takes
			// the larger, 4, on both.
			Assert.Equal(2f, pl.scaleX, 3);
			Assert.Equal(2f, pl.scaleY, 3);
			Assert.Equal(4f, bg.scaleX, 3);
			Assert.Equal(4f, bg.scaleY, 3);
		}

		[Fact]
		public void GuiOpsWithoutLayoutDoNothing()
		{
			// No GuiInitOP runs, so the clip has no layout.
			NullMovieClip mc = Clip(Block("1", new StopActionOP()));
			DisplayObject hz = mc.addChild(new DisplayObject { name = "h" });
			new GuiAutoScaleHorizontally { instanceName = "h" }.run(VM(mc));
			// A profile check with a null name and no layout raises no error.
			new IfProfileOP { profileName = null, target = "1" }.run(VM(mc));
			Assert.Equal(1f, hz.scaleX);
			Assert.Null(mc.guiLayout);
		}
	
		[Fact]
		public void SendMessageOpCallsTheNamedObjectOrTheClipsHost()
		{
			GameObject named = new GameObject("SwfMessageTarget");
			SwfMessageReceiver toNamed = named.AddComponent<SwfMessageReceiver>();
			GameObject host = new GameObject("SwfClipHost");
			SwfMessageReceiver toHost = host.AddComponent<SwfMessageReceiver>();
			NullMovieClip mc = Clip(Block("1", new StopActionOP()));
			host.AddComponent<MovieClipBehaviour>().movieClip = mc;

			// The named object's OnSwf gets "go" as its argument.
			new SendMessageOP { hostGameObjectName = "SwfMessageTarget", method = "OnSwf", param = "go" }.run(VM(mc));
			// With useModel 1, the message goes to the GameObject whose MovieClipBehaviour holds
			// the clip, not to the named object.
			new SendMessageOP { useModel = 1, hostGameObjectName = "SwfMessageTarget", method = "Ping" }.run(VM(mc));
			// An op with no method name records nothing, and an unknown object name raises no
			// error.
			new SendMessageOP { hostGameObjectName = "SwfMessageTarget" }.run(VM(mc));
			new SendMessageOP { hostGameObjectName = "NoSuchObject", method = "Ping" }.run(VM(mc));
			UnityEngine.Object.Destroy(named);
			UnityEngine.Object.Destroy(host);

			Assert.Equal(new List<string> { "go" }, toNamed.got);
			Assert.Equal(new List<string> { "ping" }, toHost.got);
		}

		[Fact]
		public void TraceOpWritesItsMessageToTheLog()
		{
			// The trace goes to Console.Error, which is captured here and put back in finally,
			// even when run fails.
			TextWriter old = Console.Error;
			StringWriter log = new StringWriter();
			Console.SetError(log);
			try
			{
				new TraceOP { message = "swf trace 42" }.run(VM(Clip(Block("1"))));
			}
			finally
			{
				Console.SetError(old);
			}
			Assert.Contains("swf trace 42", log.ToString());
		}

		[Fact]
		public void TileOpMapsCutPointsIntoTheTileTexture()
		{
			// The tile sits at (16, 32) in a 256×128 texture with an identity matrix.
			GraphicsDrawTileOP op = new GraphicsDrawTileOP { tileTransform2 = new Matrix(), mat = new Material { mainTexture = new Texture2D(256, 128) } };
			op.setTilePosition(new Vector2(16, 32));
			Vector2 uv = op.calcFromUV(48, 0);
			// 0.125 is 32/256 and 0.75 is 1 − 32/128.
			Assert.Equal(0.125f, uv.x, 4);
			Assert.Equal(0.75f, uv.y, 4);
		}

		[Fact]
		public void SpriteBoundsJoinChildrenAndScaledGraphics()
		{
			Sprite s = new Sprite { appScaleX = 2, appScaleY = 1 };
			s.graphics._globalBoundsMin = new Vector2(10, 20);
			s.graphics._globalBoundsMax = new Vector2(30, 60);
			s.updateBounds();
			// The graphics bounds (10,20)–(30,60) scaled by appScale 2 on x span x 20–60 and y
			// 20–60, which is Rect(20, 20, 40, 40).
			Assert.Equal(new Rect(20, 20, 40, 40), s.bounds);

			Sprite child = new Sprite();
			child.graphics._globalBoundsMax = new Vector2(5, 5);
			s.addChild(child);
			s.updateBounds();
			// The child's bounds start at the origin, so the union grows to (0, 0)–(60, 60).
			Assert.Equal(new Rect(0, 0, 60, 60), s.bounds);
		}

		[Fact]
		public void StageSizesAndViewableAreaUseAppScale()
		{
			Stage st = new Stage { appScaleY = 2 };
			Assert.Same(st, st.stage);
			Assert.NotNull(TextureManager.instance);
			Assert.Equal(Screen.width, st.stageWidth);
			st.viewableHeight = 600;
			// With appScaleY 2, a viewable height of 600 reads back as 300, and the letterboxed
			// height stays at 600.
			Assert.Equal(300f, st.viewableHeight);
			Assert.Equal(600f, st.letterBoxedHeight);
		}

		[Fact]
		public void RestoreAllDefaultsResetsPlayerAndReaderSettings()
		{
			// Each setting is first moved off its default, so every check below shows the reset at
			// work.
			MovieClipPlayer.g_Timeout = 5;
			MovieClipPlayer.TRACE_MOVIECLIP = true;
			SWFReader_8.DISABLE_DEFINE_JPEG_ALPHA_PARSING = false;
			Dictionary<string, SwfAssetContext> before = MovieClipPlayer.SWF_DATA_RESOURCE_LIST;
			GlobalDefaults.restoreAllDefaults();
			Assert.Equal(60, MovieClipPlayer.g_Timeout);
			Assert.False(MovieClipPlayer.TRACE_MOVIECLIP);
			Assert.True(SWFReader_8.DISABLE_DEFINE_JPEG_ALPHA_PARSING);
			Assert.Empty(MovieClipPlayer.SWF_DATA_RESOURCE_LIST);
			// The reset puts in a new, empty list, which also drops the symbols registered by
			// Clip.
			Assert.NotSame(before, MovieClipPlayer.SWF_DATA_RESOURCE_LIST);
			Assert.IsType<BuiltinResourceLoader>(MovieClipPlayer.swfResourceLoader);
		}
	}

	/// <summary>
	/// Records each call that a SendMessageOP makes: OnSwf keeps its argument and Ping keeps the
	/// word "ping".
	/// </summary>
	public class SwfMessageReceiver : MonoBehaviour
	{
		public List<string> got = new List<string>();
		void OnSwf(string p) { got.Add(p); }
		void Ping() { got.Add("ping"); }
	}
}
