/*
 * Two extra names: one for RefreshCount, one for the nullable RefreshTime.
 */
using System;

namespace UI
{
    public partial class ShopData
    {
        public int ࡆ { get { return RefreshCount; } set { RefreshCount = value; } }
        public DateTime? ࣂ { get { return RefreshTime; } set { RefreshTime = value; } }
    }
}
