using System;

namespace UI
{
    public partial class ShopData
    {
        public int ࡆ;
        public DateTime ࣂ;
    }
}
