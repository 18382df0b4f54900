/*
 * Writes the stored message to the Unity console through Debug.Log, at normal log level.
 */
using UnityEngine;

namespace pumpkin.swf.vm.ops
{
    /**
     * Same as AVM trace.
     */
    public class TraceOP : SimpleActionOP
    {
        public string message;
        
        public TraceOP() { }

        public override void run(SimpleActionVM vm)
        {
            Debug.Log(message);
        }
    }
}
