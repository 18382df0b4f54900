/*
 * Shows the guide figure with an avatar atlas and a line of text, and hides it once the
 * GuideManager object has no active UISprite among its children. On enable it adds a BoxCollider
 * and a UIEventTrigger if either is missing, and the trigger's click runs the same check.
 */
using UnityEngine;
using System;

namespace UI
{
    public class NewHandGuideGirl : MonoBehaviour
    {
        public UISprite Avatar;
        public UILabel Text;
        public BoxCollider m_InputTrap;
        public UIEventTrigger m_Trigger;

        public void Init(String atlasname, String text)
        {
            this.Avatar.atlasName = atlasname;
            this.Text.text = text;
        }

        private void Update()
        {
            // GetComponentInChildren skips inactive objects, so this hides the figure once every
            // sprite under GuideManager is hidden; the check runs every frame and does a tag
            // search through Instance each time.
            if(GuideManager.Instance.gameObject.GetComponentInChildren<UISprite>() == null)
            {
                gameObject.SetActive(false);
            }
        }

        public void HideGirl()
        {
            gameObject.SetActive(false);
        }

        private void OnEnable()
        {
            if(m_InputTrap == null)
            {
                m_InputTrap = gameObject.AddComponent<BoxCollider>() as BoxCollider;
            }
            if(m_Trigger == null)
            {
                m_Trigger = gameObject.AddComponent<UIEventTrigger>() as UIEventTrigger;
                m_Trigger.onClick.Clear();
                EventDelegate.Add(m_Trigger.onClick,
                    new EventDelegate.Callback(
                        delegate()
                        {
                            var sprite = GuideManager.Instance.gameObject.GetComponentInChildren<UISprite>();
                            if(sprite == null)
                            {
                                gameObject.SetActive(false);
                            }
                        }));
            }
            // The collider is resized to 400 by 400 on every enable, including a collider that was
            // assigned in the inspector.
            m_InputTrap.size = new Vector3(400, 400, 1);
        }
    }
}
