using UnityEngine;

using pumpkin.ui;
using pumpkin.swf;
using pumpkin.events;
using pumpkin.display;

namespace pumpkin.swf.vm.ops
{
    /**
     * Declare an object be ignored when positioned by a gui layout frame.
     * ie, make it the layouters problem.
     */
    public class GuiLayoutIgnore : SimpleActionOP
    {
        public string instanceName;
        public GuiLayoutIgnore() {}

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
            
            // The first op to run against a layout with no profile source gives it this clip's
            // swf. Later ops leave an existing one alone.
            if(guiLayout.swfLayoutProfile == null)
            {
                guiLayout.swfLayoutProfile = vm.movieClip.swf;
            }
            
            //find the target object
            DisplayObject obj = vm.movieClip.getChildByName(instanceName);
            
            //sanity check
            if(obj == null)
            {
                // Both failures log and return without touching the layout, so an unresolved name
                // leaves every object where it was.
                Debug.LogError("GuiPositionOP failed to find: " + instanceName);
                return;
            }
            
            //make the call
            guiLayout.layoutIgnore(obj);
        }
    }
}
