/*
 * Forwards a method name and an optional argument to Unity's SendMessage on a chosen game object.
 * That object is either the one holding the movie clip's display container or one found by name.
 * The op runs only in play mode, and each failure logs a warning and drops the message.
 */
using UnityEngine;

namespace pumpkin.swf.vm.ops
{
    /**
     * Send a message directly to unity scripts.
     */
    public class SendMessageOP : SimpleActionOP
    {
        public static string messageTokenHost = "{HOST}";
        
        public object param;
        public string method;
        public string hostGameObjectName;
        public int useModel;
        
        public SendMessageOP() { }

        public override void run(SimpleActionVM vm)
        {
            // Outside play mode, such as in the editor, the op does nothing.
            if(Application.isPlaying == false)
                return;
                
            //failure case
            if(string.IsNullOrEmpty(method))
            {
                Debug.LogWarning("SendMessageOP method is null");
                return;
            }
            
            //------------------------
            // find the game 
            GameObject gameObject = null;
            // Any nonzero useModel selects the clip's own container object; zero selects lookup by
            // hostGameObjectName.
            if(useModel != 0)
            {
                //sanity check
                if(vm.movieClip == null || vm.movieClip.container == null
                || vm.movieClip.container.dislayContainer == null)
                {
                    Debug.LogWarning("SendMessageOP failed to send to attached object, no container gameobject found on movieclip: "
                     + vm.movieClip);
                    return;
                }
                
                gameObject = vm.movieClip.container.dislayContainer.gameObject;
            }
            else
            {
                //failure case
                if(string.IsNullOrEmpty(hostGameObjectName))
                {
                    Debug.LogWarning("SendMessageOP objectName is null");
                    return;
                }
                
                // GameObject.Find searches active objects only, so an inactive host yields null
                // and ends in the warning below.
                gameObject = GameObject.Find(hostGameObjectName);
            }
            
            //failure case
            if(gameObject == null)
            {
                Debug.LogWarning("SendMessageOP failed to find object '" + hostGameObjectName + "'");
                return;
            }
            
            //------------------------
            // sending message
            
            if(param == null)
            {
                // With no param the target method is called with no argument.
                gameObject.SendMessage(method);
                return;
            }
            
            gameObject.SendMessage(method, param);
        }
    }
}
