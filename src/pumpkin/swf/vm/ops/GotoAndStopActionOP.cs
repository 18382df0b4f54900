/*
 * Sends the VM's clip to a frame and stops there. A non-empty labelRegex is used before
 * frameIndexOrLabel, and with neither set nothing happens.
 */
using pumpkin.display;

namespace pumpkin.swf.vm.ops
{
	public class GotoAndStopActionOP : SimpleActionOP
	{
		public object frameIndexOrLabel;
		public string labelRegex;

		public GotoAndStopActionOP()
		{
		}

		public override void run(SimpleActionVM vm)
		{
			if(!string.IsNullOrEmpty(labelRegex))
			{
				vm.movieClip.gotoAndStop(labelRegex);
				return;
			}
			
			if(frameIndexOrLabel != null)
			{
				vm.movieClip.gotoAndStop(frameIndexOrLabel);
			}
		}
	}
}
