/*
 * Fills one relation entry with the seed hero's head and name. Its text joins the relation name,
 * text 4733 formatted with the needed hero names and the seed hero's name, and the bonus info.
 * Nothing is set when the seed hero is not found.
 */
using UnityEngine;
using CommunicationProtocol;

namespace UI
{
    public class YuanDetailItem : MonoBehaviour
    {
        public UILabel desc;
        public UISprite seedHeroHead;
        public UILabel seedHeroName;

        public void Init(RelationData data)
        {
            UIHero seedHero = UIHero.GetHeroById(data.seedHeroId);
            if (seedHero != null)
            {
                seedHeroHead.spriteName = UIHero.GetHeroById(data.seedHeroId).smallIconId;
                seedHeroName.text = UIHero.GetHeroById(data.seedHeroId).name;

				string names = string.Empty;

                for(int i = 0; i < data.relationInHeroList.Count; i++)
                {//拼装所需英雄名字连续语句
                    int heroId = data.relationInHeroList[i].heroId;
                    UIHero hero = UIHero.GetHeroById(heroId);
                    if (hero == null)
                    {
                        continue;
                    }

                    names += hero.name;

                    // The comma is skipped only after the list's last index, so if that last hero
                    // is missing the names end with a trailing comma, as in "A，B，".
                    if (i != data.relationInHeroList.Count - 1)
                    {
                        names += "，";
                    }
                }

                desc.text = string.Format("{0}: {1}。{2}", data.name, (string.Format(LanguageTools.GetText(4733), names, seedHero.name)), data.bonusInfo);
            }
        }
    }
}
