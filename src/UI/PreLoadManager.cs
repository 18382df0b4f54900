/*
 * Loads the hero list item and equipment item prefabs from Resources and keeps each in one static
 * list; each handler ignores its parameter and adds again on every call.
 */
using System.Collections.Generic;
using UnityEngine;

namespace UI
{
    public static class PreLoadManager
    {
        public static readonly List<Object> preloaded = new List<Object>();

        public static void PreLoadAllHeroListItems(object param)
        {
            preloaded.Add(Resources.Load("UI/HeroListItem"));
        }

        public static void OnPreLoadEquipmentHandler(object param)
        {
            preloaded.Add(Resources.Load("UI/EquipmentItem"));
        }
    }
}
