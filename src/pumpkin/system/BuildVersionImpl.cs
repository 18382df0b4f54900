/*
 * Holds the raw build numbers read by BuildVersion; patch has no initializer, so it is zero unless
 * assigned elsewhere.
 */
using System;

namespace pumpkin.system
{
    internal class BuildVersionImpl
    {
        public static int patch;
        
        public BuildVersionImpl() {}
        
        public static int REVISION = 92;
        public static String date = "Thu, 22 May 2014 21:14:38 +0000";
        public static int major = 1;
        public static int minor = 1;
        public static String edition = "Std";
        public static String releaseType = "rel";
    }
}
