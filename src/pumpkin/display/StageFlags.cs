/*
 * Defines two flag values, 1 and 2; as separate bits they can be combined in one uint.
 */
namespace pumpkin.display
{
	public class StageFlags
	{
		public static uint INVALIDATE_PENDING_FLAG = 1;
		public static uint DIRTY_PENDING_FLAG = 2;
		public StageFlags ()
		{
		}
	}
}
