/*
 * Resets the version 8 SWF reader's one static switch so JPEG alpha parsing is disabled again,
 * matching the DISABLE_DEFINE_JPEG_ALPHA_PARSING default.
 */
using UnityEngine;

using pumpkin.swf;
using pumpkin.swf.swfFormat.version8;

namespace pumpkin.system.defaults
{
    public class SWFReader_8Defaults
    {
        //---------------------------------------------
        // Default values
        public const bool DISABLE_DEFINE_JPEG_ALPHA_PARSING = true;
        
        public SWFReader_8Defaults(){}
        
        static public void restoreDefaults()
        {
            SWFReader_8.DISABLE_DEFINE_JPEG_ALPHA_PARSING = true;
        }
    }
}
