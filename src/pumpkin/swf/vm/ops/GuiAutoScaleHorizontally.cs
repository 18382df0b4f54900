/*
 * Applies horizontal auto-scaling from the clip's MovieClipLayout to the child named instanceName.
 */
using UnityEngine;

using pumpkin.display;
using pumpkin.geom;
using pumpkin.text;
using pumpkin.ui;

namespace pumpkin.swf.vm.ops
{
	public class GuiAutoScaleHorizontally : SimpleActionOP
	{
		public string instanceName;
		
		public GuiAutoScaleHorizontally()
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
			
			// An unknown instanceName is logged and the op stops without scaling, as with a
			// missing layout.
			if(displayObject == null)
			{
				Debug.LogError("GuiPositionOP failed to find: " + instanceName);
				return;
			}
			
			layout.autoScaleHorizontally(displayObject);
		}
	}
}
