/*
 * Reports a finished guide action to the server and routes the reply. SendUserGuide posts a type 1
 * CSChangeUserGuide carrying the action id as message 10160. On success, the callback passes the
 * reply to NewHandGuideLogic and then restarts GuideManager's local step at 0.
 */
using UnityEngine;
using NetWork.Layer;
using Com.Cyvenex.H1.Blo;
using Com.Cyvenex.H1.Communication;
using Com.Cyvenex.H1.Communication.Legacy;
using Com.Cyvenex.H1.Communication.DbModel;
using Com.Cyvenex.H1.Model;
using Com.Cyvenex.H1.DbModel;

namespace UI
{
    public class NewHandGuideProtocolInteractiveModel : MonoBehaviour
    {
        /// <summary>
        /// Can be set in the inspector; if left empty, the first successful reply takes it from the
        /// same GameObject.
        /// </summary>
        [SerializeField]
        private NewHandGuideLogic newHandGuideLogic;
        /// <summary>
        /// 完成动作引导
        /// </summary>
        /// <param name="actionId"></param>
        public void SendUserGuide(int actionId)
        {
            CSChangeUserGuide message = new CSChangeUserGuide();
            message.type = 1;
            message.num = actionId;
            NetManager.Instance.SendHttp(10160, message, SendUserGuideCallback);
        }
        public void SendUserGuideCallback(Packet packet, bool success)
        {
            Debug.Log("NewHandGuideProtocolInteractiveModel:SendUserGuideCallback()");
            if (success)
            {
                if (newHandGuideLogic == null)
                {
                    newHandGuideLogic = base.gameObject.GetComponent<NewHandGuideLogic>();
                }
                SCChangeUserGuide message = (SCChangeUserGuide)packet.csb;
                newHandGuideLogic.Initialize(message);
                GuideManager.Instance.LocalGuideStep = 0;
            }
        }
    }
}
