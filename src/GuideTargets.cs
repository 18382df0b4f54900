/*
 * Holds an ordered list of scene objects that guide code picks by index.
 */
using UnityEngine;
using System.Collections.Generic;
public class GuideTargets : MonoBehaviour 
{
    public List<GameObject> guideTargets;
}
