using UnityEngine;

namespace pumpkin.swf.vm.ops
{
    /**
     * <p>Open a web page in the OS's default web browser.</p> 
     */
    public class NavigateToUrlOP : SimpleActionOP
    {
        public string url;
        
        public NavigateToUrlOP() { }

        public override void run(SimpleActionVM vm)
        {
            // The url goes to Application.OpenURL unchanged, with no null or empty check here.
            UnityEngine.Application.OpenURL(url);
        }
    }
}
