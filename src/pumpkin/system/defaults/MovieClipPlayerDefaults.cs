/*
 * Puts MovieClipPlayer's static settings back to fixed starting values, for use when an exception
 * has left the player in an odd state. The constants list default values, while two mutable
 * statics supply the timer and the async parse interval. The optional second half of
 * restoreDefaults also drops cached contexts, swaps in a fresh resource list and clears the movie
 * clip class map through a subclass.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

using pumpkin.swf;

namespace pumpkin.system.defaults
{
    public class MovieClipPlayerDefaults
    {
        //---------------------------------------------
        // Default values
        public const bool    LOAD_ALL_SYNC = false;
        public const bool    TRACE_MOVIECLIP = false;
        public const bool    TRACE_SWF_INDEX = false;
        public const bool    TRACE_FUNCTION_CALL = false;
        public const bool    TRACE_SWF_STACK = false;
        public const bool    TRACE_ASYNC_MODEL = false;
        public const bool    PRINT_CODE_LINE_TO_TRACE = true;
        public const bool    BUILD_EXTRA_SWF_DEFINE_ITEMS = false;
        public const Dictionary<String, System.Type> MOVIECLIP_ASSET_CLASS_MAP = null;
        //
        public const MovieClipProfiler swfModelProfiler = MovieClipProfiler.SwfNone;
        //
        public const String swfResourceUri = "\0\0";
        public const String EMPTY_RESOURCE_URI = "";
        
        public MovieClipPlayerDefaults(){}
        
        //
        // Allow changing the rate and framerate for movies to view,
        // mostly for debugging at the present time.
        public static int getCurrentTimeUpdate_MS = 60;
        /// <summary>
        /// Both intervals are read by restoreDefaults, so changing them changes what a later
        /// restore writes.
        /// </summary>
        public static int MOVIECLIP_ASYNC_ASSET_PARSE_INTERVAL = 32;
        //
        
        static public void restoreDefaults(bool iterateOnSWFContexts = true)
        {
            MovieClipPlayer.SWF_RESOURCE_URI = string.Empty;
            MovieClipPlayer.__SOURCE = null;
            
            MovieClipPlayer.__sp = MovieClipProfiler.SwfNone;
            MovieClipPlayer.loadAllSync = false;
            MovieClipPlayer.TRACE_MOVIECLIP = false;
            MovieClipPlayer.TRACE_SWF_STACK = false;
            MovieClipPlayer.TRACE_ASYNC_MODEL = false;
            MovieClipPlayer.swfResourceLoader = defaultSwfResourceLoader;
            MovieClipPlayer.PRINT_CODE_LINE_TO_TRACE = true;
            // For example, with getCurrentTimeUpdate_MS left at 60, g_Timeout becomes 60.
            MovieClipPlayer.g_Timeout = getCurrentTimeUpdate_MS;
            
            MovieClipPlayer.__ASYNC_SLOT = MOVIECLIP_ASYNC_ASSET_PARSE_INTERVAL;
            MovieClipPlayer.__SWF_4 = null;
            MovieClipPlayer.MOVIECLIP_ENHANCEMENT_DISABLE_CONTEXT_CACHE = false;
            
            // Passing false keeps cached contexts, the resource list and the class map, and resets
            // only the simple fields above.
            if(iterateOnSWFContexts)
            {
                MovieClipPlayer.clearContextCache();
                
                MovieClipPlayer.SWF_DATA_RESOURCE_LIST = swfDataResourceList;
                
                MovieClipPlayerWrapper.clear_g_MovieClipClassMap();
            }
        }
        
        static public Dictionary<String, SwfAssetContext> swfDataResourceList
        {
            // Each read builds a new empty dictionary, so a restore never hands the player the
            // list from an earlier restore.
            get { return new Dictionary<String, SwfAssetContext>(); }
        }
        
        /// <summary>
        /// Each read also creates a new BuiltinResourceLoader.
        /// </summary>
        static public ISwfResourceLoader defaultSwfResourceLoader{ get { return new BuiltinResourceLoader(); } }
        
        //---------------------------------------------
        // Support classes

        //
        // Restore the private static member within MovieClipPlayer
        //
        public class MovieClipPlayerWrapper : MovieClipPlayer
        {
            /// <summary>
            /// Passes null to both base parameters; clear_g_MovieClipClassMap is static and needs
            /// no instance.
            /// </summary>
            public MovieClipPlayerWrapper()
                : base(null, null){}
            
            static public void clear_g_MovieClipClassMap()
            {MovieClipPlayer.g_MovieClipClassMap = null;}
        }
    }
}
