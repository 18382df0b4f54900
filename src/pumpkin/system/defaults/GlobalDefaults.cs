using UnityEngine;

using pumpkin.swf;
using pumpkin.swf.swfFormat.version8;

namespace pumpkin.system.defaults
{
    /**
     * Restores all static defaults to their original values,
     * for the given classes.
     * Used if you code is causing the libary to become left in a weird state.
     * It is possible for a exception to break a function call, leaving some objects
     * still referenced.
     */
    public class GlobalDefaults
    {
        public GlobalDefaults(){}
        
        /// <summary>
        /// The reader is reset first, then the player with its default argument. That also clears
        /// the context cache, the resource list and the class map.
        /// </summary>
        static public void restoreAllDefaults()
        {
            SWFReader_8Defaults.restoreDefaults();
            MovieClipPlayerDefaults.restoreDefaults();
        }
    }
}
