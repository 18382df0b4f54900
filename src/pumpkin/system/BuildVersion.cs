/*
 * Exposes the library's build numbers from BuildVersionImpl and formats them into a full and a
 * short version string. Each string is built on first read and cached in a static field.
 */
using System;

namespace pumpkin.system
{
    public class BuildVersion
    {
        static internal String cachedVersion = null;
        static internal String cachedShortVersion = null;
        public BuildVersion() {}
        
        /**
         * Build revision number.
         */
        static public int revision{ get { return BuildVersionImpl.REVISION; } }
        static public String fullVersion
        {
            get
            {
                if(cachedVersion == null)
                {
                    // With major 1, minor 1, patch 0 and edition Std at revision 92, this gives
                    // "1.1.0 Std b92".
                    cachedVersion = "" + "" + major + "." + minor + "." + patch + " " + edition + " b" + 
                        revision
                        ;
                }
                
                return cachedVersion;
            }
        }
        
        static public int major{ get { return BuildVersionImpl.major; } }
        static public int patch { get { return BuildVersionImpl.patch; } }
        static public int minor { get { return BuildVersionImpl.minor; } }
        
        static public String edition { get { return BuildVersionImpl.edition; } }
        
        static public String version
        {
            get
            {
                // Built once, so later changes to the BuildVersionImpl fields do not show until
                // the cache field is set back to null.
                if(cachedShortVersion == null)
                {
                    cachedShortVersion =  "" +
                        "" + major + "." + minor + "." + patch;
                }
                
                return cachedShortVersion;
            }
        }
    }
}
