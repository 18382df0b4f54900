/*
 * One row of the relation tooltip: the seed hero's icon, the relation name and one icon per needed
 * hero that exists. Init rebuilds the icons each time and stores a width for YuanInfoDesc to size
 * its background.
 */
using UnityEngine;
using System.Collections.Generic;
using CommunicationProtocol;

namespace UI
{
    public class YuanInfoDescItem : MonoBehaviour
    {
        public UISprite seed;
        public SimpleGrid content;
        public GameObject yuanItemPrefab;
        public UILabel desc;

        /// <summary>
        /// Base width of 330 before any member icons are counted.
        /// </summary>
        private const float minWidth = 220 + 110;
        private float mWidth;

        public float currentWidth
        {
            get
            {
                return mWidth;
            }
        }

        public void Init(RelationData data)
        {
            // data.seedHeroId must resolve to a hero; unlike the member lookups below, it is not
            // null-checked.
            UIHero hero = UIHero.GetHeroById(data.seedHeroId);
            seed.spriteName = hero.smallIconId;

            // Destroys the icons from an earlier Init so that repeated calls do not stack them.
            if (content.gameObjectList.Count > 0)
            {
                foreach (GameObject go in content.gameObjectList)
                {
                    Destroy(go);
                }
                content.gameObjectList.Clear();
            }

            desc.text = data.name;

            //遍历对应羁绊列表
            List<int> allNeedHeroIdList = data.GetAllNeedHeroId();
            foreach (int heroId in allNeedHeroIdList)
            {
                UIHero member = UIHero.GetHeroById(heroId);
                // Ids that do not resolve to a hero are skipped and add no width.
                if (member == null)
                {
                    continue;
                }

                GameObject obj = Instantiate(yuanItemPrefab) as GameObject;
                obj.transform.parent = content.transform;
                obj.transform.localPosition = Vector3.zero;
                obj.transform.localScale = Vector3.one;
                obj.GetComponent<YuanMemberIcon>().Init("UI_hero_kuang_1", member.smallIconId, member.isOpen);
                obj.SetActive(true);
                content.AddChild(obj);
            }

            // For example, 3 icons with columnSpace 80 give 330 + 240 + 30 = 600.
            mWidth = minWidth + content.gameObjectList.Count * content.columnSpace + 30;
        }
    }
}
