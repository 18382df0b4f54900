/*
 * Lists the bonds whose required heroes are all in a given hero-id list, creating one item per
 * bond and showing their count.
 */
using UnityEngine;
using System.Collections.Generic;

namespace UI
{
    public class YuanDetailWindow : MonoBehaviour
    {
        public UILabel activeLabel;
        public GameObject itemObj;
        public SimpleGrid simpleGrid;

        public void OnCloseBtnClick()
        {
            gameObject.SetActive(false);
        }

        public void Init(List<int> hero)
        {
            // Items from an earlier Init are destroyed before the list is rebuilt.
            if (simpleGrid.actionObj.Count > 0)
            {
                foreach (GameObject obj in simpleGrid.actionObj)
                {
                    Destroy(obj);
                }

                simpleGrid.actionObj.Clear();
            }

            foreach (int v in hero)
            {
                if (!RelationData.formationDic.ContainsKey(v))
                {
                    continue;
                }

                // For each of this hero's bonds, the item is created only if every required id is
                // in the list; e.g. with heroes [1, 2], a bond needing [1, 2, 3] is skipped.
                for (int i = 0; i < RelationData.formationDic[v].Count; i++)
                {
                    List<int> relationHeroList = RelationData.formationDic[v][i].GetAllNeedHeroId();
                    bool allHaveTheHero = true;
                    foreach (int needHeroId in relationHeroList)
                    {
                        if (!hero.Contains(needHeroId))
                        {
                            allHaveTheHero = false;
                            break;
                        }
                    }

                    if (allHaveTheHero)
                    {
                        GameObject obj = Instantiate(itemObj) as GameObject;
                        obj.GetComponent<YuanDetailItem>().Init(RelationData.formationDic[v][i]);
                        obj.transform.parent = simpleGrid.transform;
                        obj.transform.localPosition = Vector3.zero;
                        obj.transform.localScale = Vector3.one;
                        simpleGrid.AddChild(obj);
                    }
                }
            }
            // The label counts the items created.
            activeLabel.text = simpleGrid.actionObj.Count.ToString();
        }
    }
}
