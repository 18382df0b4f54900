/*
 * Ends a block by resetting the VM's blockLevel to -1.
 */
namespace pumpkin.swf.vm.ops
{
	public class BlocEndOP : SimpleActionOP
	{
		public BlocEndOP()
		{
		}

		public override void run(SimpleActionVM vm)
		{
			vm.blockLevel = -1;
		}
	}
}
