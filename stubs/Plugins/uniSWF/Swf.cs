// Stand-in for the uniSWF plug-in (pumpkin.swf): the player settings, the loaded-SWF cache and SWF URIs.
using System;
using System.Collections.Generic;
using UnityEngine;
using pumpkin.display;
using pumpkin.swf.vm;
using pumpkin.utils;

namespace pumpkin.swf
{
	public enum MovieClipProfiler { SwfNone }

	public class SwfURI
	{
		public string swf;
		public string linkage;

		public SwfURI(string uri)
		{
			int i = uri.LastIndexOf(':');
			swf = i < 0 ? uri : uri.Substring(0, i);
			linkage = i < 0 ? "" : uri.Substring(i + 1);
		}
	}

	// One loaded SWF: the action ops of each symbol (by linkage name) and its constant pool.
	public class SwfAssetContext
	{
		public readonly Dictionary<string, List<SimpleActionOP>> symbols = new Dictionary<string, List<SimpleActionOP>>();
		public SafeHashtable constants = new SafeHashtable();

		public List<SimpleActionOP> getScript(string linkage)
		{
			List<SimpleActionOP> ops;
			return symbols.TryGetValue(linkage ?? "", out ops) ? ops : null;
		}
	}

	public interface ISwfResourceLoader
	{
		SwfAssetContext loadSWF(string swfUri);
	}

	public class BuiltinResourceLoader : ISwfResourceLoader
	{
		/// <summary>
		/// This loader never loads anything: it logs an error and returns null, unlike the
		/// plug-in's own loader, which reads the SWF's data. Here a SWF plays only once its context
		/// is put in MovieClipPlayer.SWF_DATA_RESOURCE_LIST.
		/// </summary>
		public SwfAssetContext loadSWF(string swfUri)
		{
			Debug.LogError("BuiltinResourceLoader: this build has no SWF byte-code reader; register '" + swfUri + "' in MovieClipPlayer.SWF_DATA_RESOURCE_LIST");
			return null;
		}
	}

	public class MovieClipPlayer : DisplayObjectContainer
	{
		public static string SWF_RESOURCE_URI = "";
		public static string __SOURCE;
		public static MovieClipProfiler __sp = MovieClipProfiler.SwfNone;
		public static bool loadAllSync;
		public static bool TRACE_MOVIECLIP;
		public static bool TRACE_SWF_STACK;
		public static bool TRACE_ASYNC_MODEL;
		public static bool PRINT_CODE_LINE_TO_TRACE = true;
		public static bool MOVIECLIP_ENHANCEMENT_DISABLE_CONTEXT_CACHE;
		public static ISwfResourceLoader swfResourceLoader = new BuiltinResourceLoader();
		public static int g_Timeout = 60;
		public static int __ASYNC_SLOT = 32;
		public static object __SWF_4;
		public static Dictionary<string, SwfAssetContext> SWF_DATA_RESOURCE_LIST = new Dictionary<string, SwfAssetContext>();
		protected static Dictionary<string, Type> g_MovieClipClassMap;

		public SwfAssetContext swf;
		public string linkage;

		public MovieClipPlayer(SwfAssetContext swf, string linkage)
		{
			this.swf = swf;
			this.linkage = linkage;
		}

		public static void clearContextCache()
		{
			SWF_DATA_RESOURCE_LIST.Clear();
		}
	}
}
