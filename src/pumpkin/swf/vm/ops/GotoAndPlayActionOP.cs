/*
 * Sends the VM's clip to a frame and plays it. A non-empty labelRegex is used before
 * frameIndexOrLabel, and with neither set nothing happens.
 */
using pumpkin.display;

namespace pumpkin.swf.vm.ops
{
	public class GotoAndPlayActionOP : SimpleActionOP
	{
		public object frameIndexOrLabel;
		public string labelRegex;

		public GotoAndPlayActionOP()
		{
		}

		public override void run(SimpleActionVM vm)
		{
			if(!string.IsNullOrEmpty(labelRegex))
			{
				vm.movieClip.gotoAndPlay(labelRegex);
				return;
			}
			
			if(frameIndexOrLabel != null)
			{
				vm.movieClip.gotoAndPlay(frameIndexOrLabel);
			}
		}
	}
}
