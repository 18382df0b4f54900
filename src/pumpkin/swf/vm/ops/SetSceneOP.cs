/*
 * Loads the Unity scene named by level through Application.LoadLevel, replacing the currently
 * loaded scene.
 */
using UnityEngine;

using pumpkin.system;

namespace pumpkin.swf.vm.ops
{
    public class SetSceneOP : SimpleActionOP
    {
        public string level;
        
        public SetSceneOP() { }

        public override void run(SimpleActionVM vm)
        {
			Application.LoadLevel(level);
        }
    }
}
