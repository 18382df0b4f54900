using UnityEngine;

using pumpkin.swf;
using pumpkin.events;
using pumpkin.ui;
using pumpkin.display;

namespace pumpkin.swf.vm.ops
{
    /**
     * This ActionOP consumes a special sequence of pseudo frame-script instructions.
     * That instructions are effectively profiles, each one corresponding to
     * a window size.
     * As the gui apps is resized, this system finds the closest profile to the current
     * window size, the current profile.
     * Using the current profile it then positions each layout eleement in the gui, placing
     * them based upon instructions in the profile. This means more than 2, as in top left or
     * the center may be a anchor for positioning related gui elements. 
     */
    public class GuiSetLayoutFrame : SimpleActionOP
    {
        public float sizeForWidth;
        public float sizeForHeight;
        //
        public object profile;
        public string name;
        
        public GuiSetLayoutFrame() {}

        /// <summary>
        /// The order matters. The frame is registered first, then the screen size is applied and
        /// the profile is re-evaluated. The original properties are captured last, so they hold the
        /// repositioned values and not the pre-layout ones.
        /// </summary>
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
            //sanity check
            if(vm.movieClip == null)
            {
                Debug.LogWarning("guiLayout == null");
                return;
            }
            
            MovieClip mc = vm.movieClip;
            
            guiLayout.setLayoutFrame(vm.movieClip, profile, new Vector2(sizeForHeight, sizeForWidth));
            
            //reposition all based upon the new profile
            Vector2 windowSize = GuiInitOP.calcScreenSize(mc);
            guiLayout.resizeScreen(windowSize);
            // Once this returns, the elements sit at the new profile's positions. The event that
            // follows is dispatched after that, so listeners see the final layout.
            guiLayout.onResizeHandleLayoutProfile();
            
            //tell the world
            mc.dispatchEvent(new LayoutGUIEvent(false, true));
            
            //update the _X, _Y, _width and _height properties
            //to match the new fixed layout profile positions.
            guiLayout._captureLayoutOriginalProps(mc);
        }
    }
}
