namespace Battle
{
    // Two seeded streams: the battle stream decides every hit and target, the other one only
    // cosmetic positions. Both are plain 32-bit LCGs, so a seed replays the same battle.
    public static class BattleRandom
    {
        private static uint state;
        private static uint otherState;

        public static void SetSeed(long seed)
        {
            state = (uint)seed;
        }

        public static void SetSeedOther(long seed)
        {
            otherState = (uint)seed;
        }

        private static float Step(ref uint s)
        {
            s = s * 1664525u + 1013904223u;
            return (s >> 8) / 16777216f;
        }

        // A value in [0, 1).
        public static float Next01
        {
            get { return Step(ref state); }
        }

        // An int in [min, max), as UnityEngine.Random.Range(int, int).
        public static int Range(int min, int max)
        {
            if (max <= min)
                return min;
            return min + (int)(Step(ref state) * (max - min));
        }

        public static float OtherRange(float min, float max)
        {
            return min + Step(ref otherState) * (max - min);
        }
    }
}
