namespace UI
{
    // The arena (PVP) page: the cooldown left before the next attack, and whether the defence
    // team was just set.
    public class Pvp : Page
    {
        public static bool mSetDefending;
        public static bool IsForce { get { return mSetDefending; } set { mSetDefending = value; } }

        public float mFastPvpCoolingTime;
    }
}
