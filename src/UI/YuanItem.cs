/*
 * A list entry for one relation that shows its name and a sentence naming the needed heroes, the
 * seed hero and the bonus. Pressing the hot area shows a YuanDesc-style popup for the stored data,
 * and releasing it hides the popup.
 */
using UnityEngine;
using CommunicationProtocol;
using Communication;

namespace UI
{
    public class YuanItem : MonoBehaviour
    {
        public UILabel name;
        public UILabel desc;
        public UISprite hotArea;

        private int seedHeroId;

        private RelationData currentData;

        void Start()
        {
            UIEventListener.Get(hotArea.gameObject).onPress += OnItemPress;
        }

        private void OnItemPress(GameObject go, bool isPress)
        {
            if (isPress)
            {
                // Switching the pivot to Right moves localPosition to the widget's right edge,
                // which is read as the popup anchor; the pivot is then set back to Top.
                hotArea.pivot = UIWidget.Pivot.Right;
                Vector3 pos = hotArea.transform.localPosition;
                hotArea.pivot = UIWidget.Pivot.Top;
                DescManager.instance.CallYuanDesc(transform, pos, currentData);
            }
            else
            {
                DescManager.instance.HideDesc();
            }
        }

        /// <summary>
        /// Height of the hot area, for use when stacking entries.
        /// </summary>
        public float GetItemHeight()
        {
            return hotArea.height;
        }

        public void Init(RelationData data)
        {
            currentData = data;

            seedHeroId = data.seedHeroId;
            name.text = data.name;

            string names = string.Empty;

            for (int i = 0; i < data.relationInHeroList.Count; i++)
            {//拼装所需英雄名字连续语句
                int heroId = data.relationInHeroList[i].heroId;
                UIHero hero = UIHero.GetHeroById(heroId);
                if (hero == null)
                {
                    continue;
                }

                names += hero.name;

                // The comma is left out only after the last index, so a missing last hero leaves a
                // trailing comma.
                if (i != data.relationInHeroList.Count - 1)
                {
                    names += "，";
                }
            }

            // The seed hero must exist; its name is read with no null check.
            desc.text = string.Format(LanguageTools.GetText(4733), names, UIHero.GetHeroById(seedHeroId).name) + "\n" + data.bonusInfo;
        }
    }
}
