/*
 * Starts playback of a child movie clip named by instanceName, or of the clip running the script
 * when the name is null or empty.
 */
using UnityEngine;

using pumpkin.swf;
using pumpkin.display;

namespace pumpkin.swf.vm.ops
{
    public class PlayActionOP : SimpleActionOP
    {
        public string instanceName;
        
        public PlayActionOP() { }

        public override void run(SimpleActionVM vm)
        {
            //sanity check
            if(vm.movieClip == null)
            {
                Debug.LogWarning("StopActionOP vm.movieClip == null");
                return;
            }
            
            //find sibling
            if(!string.IsNullOrEmpty(instanceName))
            {
                MovieClip mc = vm.movieClip.getChildByName<MovieClip>(instanceName);
                
                // When the lookup returns null, nothing plays and nothing is logged, unlike a
                // missing host clip.
                if(mc != null)
                {
                    mc.play();
                }
            }
            //play self
            else
            {
                vm.movieClip.play();
            }
        }
    }
}
