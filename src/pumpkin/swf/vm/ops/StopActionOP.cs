/*
 * Halts a child movie clip named by instanceName, or the clip running the script when no name is
 * given; it mirrors the play op.
 */
using UnityEngine;

using pumpkin.swf;
using pumpkin.display;

namespace pumpkin.swf.vm.ops
{
	public class StopActionOP : SimpleActionOP
	{
		public string instanceName;
		
		public StopActionOP() { }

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
                
                // When the lookup returns null, nothing is stopped and nothing is logged.
                if(mc != null)
                    mc.stop();
            }
            //stop self
            else
            {
                vm.movieClip.stop();
            }
        }
	}
}
