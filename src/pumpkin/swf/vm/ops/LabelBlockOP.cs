/*
 * Marks a named label block in the op list; running it does nothing.
 */
using UnityEngine;

namespace pumpkin.swf.vm.ops
{
	public class LabelBlockOP : SimpleActionOP
	{
		public string labelName;
		
		public LabelBlockOP (){}

		public override void run(SimpleActionVM vm){}
	}
}
