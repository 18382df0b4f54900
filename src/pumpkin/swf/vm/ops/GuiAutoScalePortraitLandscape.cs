/*
 * Applies the layout's portrait/landscape auto-scaling to the child named instanceName in the VM's
 * clip.
 */
using UnityEngine;

using pumpkin.display;
using pumpkin.geom;
using pumpkin.text;
using pumpkin.ui;

namespace pumpkin.swf.vm.ops
{
	public class GuiAutoScalePortraitLandscape : SimpleActionOP
	{
		public string instanceName;
		
		public GuiAutoScalePortraitLandscape()
		{
		}

		public override void run(SimpleActionVM vm)
		{
			MovieClipLayout layout = GuiInitOP.getLayout(vm.movieClip);
			
			if(layout == null)
			{
				Debug.LogError("guiLayout == null");
				return;
			}
			
			// A layout without a skinHost takes the clip's skinHost before it is used.
			if(layout.skinHost == null)
			{
				layout.skinHost = vm.movieClip.skinHost;
			}
			
			DisplayObject displayObject = vm.movieClip.getChildByName(instanceName);
			
			// If the named child is absent, only an error is logged and no scaling happens, as
			// with a missing layout.
			if(displayObject == null)
			{
				Debug.LogError("GuiPositionOP failed to find: " + instanceName);
				return;
			}
			
			layout.autoScalePortraitLandscape(displayObject);
		}
	}
}
