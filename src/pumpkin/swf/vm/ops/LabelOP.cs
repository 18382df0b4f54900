/*
 * Marks a label by labelName; running the op has no effect.
 */
namespace pumpkin.swf.vm.ops
{
	public class LabelOP : SimpleActionOP
	{
		public string labelName;
		
		public LabelOP (){}

        public override void run(SimpleActionVM vm) { }
	}
}
