/*
 * Adds a list of GameObjects that starts empty, and myAnimation, a read-only name for heroDisplay.
 */
using System.Collections.Generic;
using UnityEngine;

namespace UI
{
    public partial class MainHeroWindow
    {
        public List<GameObject> normal_js = new List<GameObject>();

        public HeroDisplay myAnimation { get { return heroDisplay; } }
    }
}
