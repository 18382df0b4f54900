/*
 * Builds a popup for one relation: it shows the seed hero's icon and then one icon for each needed
 * hero that exists. It destroys the old icons each time and widens the background to fit the last
 * icon.
 */
using UnityEngine;
using Communication;
using CommunicationProtocol;
using System.Collections.Generic;

namespace UI
{
    public class YuanDesc : MonoBehaviour
    {
        private const float baseWidth = 210f;

        public UISprite background;
        public UISprite seed;
        public GameObject yuanItemPrefab;
        public SimpleGrid content;

        public void Init(RelationData data)
        {
            // data.seedHeroId must resolve to a hero; there is no null check here.
            UIHero hero = UIHero.GetHeroById(data.seedHeroId);
            seed.spriteName = hero.smallIconId;

            // Removes the icons from an earlier Init so that repeated calls do not stack icons.
            if (content.gameObjectList.Count > 0)
            {
                foreach (GameObject go in content.gameObjectList)
                {
                    Destroy(go);
                }
                content.gameObjectList.Clear();
            }

            //遍历对应羁绊列表
            List<int> allNeedHeroIdList = data.GetAllNeedHeroId();
            foreach (int heroId in allNeedHeroIdList)
            {
                UIHero member = UIHero.GetHeroById(heroId);
                // Ids that do not resolve to a hero are skipped and get no icon.
                if (member == null)
                {
                    continue;
                }

                GameObject obj = Instantiate(yuanItemPrefab) as GameObject;
                obj.transform.parent = content.transform;
                obj.transform.localPosition = Vector3.zero;
                obj.transform.localScale = Vector3.one;
                // The icon's effect is shown only when member.isOpen is true.
                obj.GetComponent<YuanMemberIcon>().Init("UI_hero_kuang_1", member.smallIconId, member.isOpen);
                obj.SetActive(true);
                content.AddChild(obj);
            }

            // Width comes from the last icon's x position; with no icons added it is left as it was.
            if (content.gameObjectList.Count > 0)
            {
                // For example, last icon x 160, columnSpace 80 and background x -100 give 210 +
                // 160 + 80 + 20 + 100 = 570.
                background.width = (int)(baseWidth + content.gameObjectList[content.gameObjectList.Count - 1].transform.localPosition.x + content.columnSpace + 20 - background.transform.localPosition.x);
            }
        }
    }
}
