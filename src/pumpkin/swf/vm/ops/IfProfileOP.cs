/*
 * Runs the frame script named by target only when the layout's current profile name equals
 * profileName, so a script meant for one profile executes inside the calling virtual machine.
 */
using UnityEngine;

using pumpkin.ui;
using pumpkin.swf;

namespace pumpkin.swf.vm.ops
{
    /**
     * Call a function if the profile is matched.
     */   
    public class IfProfileOP : SimpleActionOP
    {
        public string target;
        public string functionName;
        public string profileName;
        
        public IfProfileOP(){}

        public override void run(SimpleActionVM vm)
        {
            //find the layout profile
            MovieClipLayout guiLayout = GuiInitOP.getLayout(vm.movieClip);
            
            //sanity check
            if(guiLayout == null)
            {
                Debug.LogError("guiLayout == null");
                return;
            }
            
            // Plain string comparison: when the layout has no profile, the script is skipped
            // unless profileName is also null.
            if(profileName != guiLayout.profile)
                return;
                
            //make the call
            vm.pushState(target);
            // The nested run sits between pushState and popState and is capped at vm.maxOp ops.
            vm.runFrame(vm.movieClip, vm.swf, target, vm.maxOp);
            vm.popState();
        }
    }
}
