/*
 * Declares a subclass of MultiPIBuffer that adds no members of its own.
 */
namespace Battle
{
    public class YunvBuff : MultiPIBuffer
    {
        public YunvBuff()
            : base()
        {
        }
    }
}
