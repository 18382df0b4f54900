/*
 * Holds a hero attribute's base value and its added value as two floats.
 */
namespace UI
{
    public class HeroAttr
    {
        public float ATTR;
        public float AddATTR;
    }
}
