/*
 * Carries one activity's definition, reward list and progress pair, and drives its list button.
 * The button shows the activity name and toggles its two backgrounds and label between selected
 * and unselected looks.
 */
using UnityEngine;
using Com.Cyvenex.H1.DbModel;
using System.Collections.Generic;

namespace Activity
{
    public class ActivityData
    {
        public ActivityDefine activityDefine;
        public List<ActivityDefineTargetReward> rewards;
        /// <summary>
        /// Current progress count; ActivityPage hides the progress bar when it is negative and
        /// shows genernalPro1/genernalPro2 otherwise.
        /// </summary>
        public int genernalPro1;
        public int genernalPro2;
    }

    public class ActivityTypeButn : MonoBehaviour
    {
        public GameObject selectBG;
        public GameObject normalBG;
        public GameObject label;
        public ActivityData data;
        void Start()
        {
        }

        public void freshData()
        {
            // Writes to the first UILabel found on this object or its children, so the name label
            // must be the first one in the prefab.
            gameObject.GetComponentInChildren<UILabel>().text = data.activityDefine.name;
        }

        public void notSelect()
        {
            selectBG.SetActive(false);
            normalBG.SetActive(false);
            label.SetActive(true);
        }
        public void doSelect()
        {
            selectBG.SetActive(true);
            normalBG.SetActive(true);
            label.SetActive(false);
        }
    }
}
