using System.Collections.Generic;
using UnityEngine;
using UI;

namespace Arena
{
    // The arena team picker: its roster items, its team items, and the hero being taken out.
    public class ArenaSelectHeroCtrl : FSMControl
    {
        public GameObject SelectedObj;
        public UIHero unselectHero;
        public bool isNpcHero;
        public List<GameObject> heroObjList = new List<GameObject>();
        private List<GameObject> teamObjList = new List<GameObject>();

        // 0 is the team; any other index the roster.
        public List<GameObject> GetHeroObjList(int index)
        {
            return index == 0 ? teamObjList : heroObjList;
        }
    }
}
