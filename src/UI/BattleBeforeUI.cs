/*
 * Init stores the stage's CopyData, fills the name and power labels, and then refreshes the sweep
 * ticket count and attempts left. Monster and drop cards are added through AddHero and AddItem,
 * which put them under the grids and keep them in lists so that CleanHero and CleanItem can
 * destroy them. The card classes fill their labels from the hero dictionary or equipment lookup by
 * id. twoenemiesbar keeps the last woken instance in a static field.
 */
using System.Collections.Generic;
using Com.Cyvenex.H1.DbModel;
using UnityEngine;

namespace UI
{
    // The stage screen's view: the stage's monsters and drops, the attempts left and the sweep
    // tickets.
    public class BattleBeforeUI : MonoBehaviour
    {
        public UILabel nameLabel;
        public UILabel powerLabel;
        public UILabel timesLabel;
        public UILabel sweepLabel;
        public UIGrid heroGrid;
        public UIGrid itemGrid;
        // The bar that the stage screen shows or hides by its "Slid" option.
        public twoenemiesbar enemiesBar;
        public List<GameObject> heroes = new List<GameObject>();
        public List<GameObject> items = new List<GameObject>();
        private CopyData copyData;

        public bool Init(CopyData data)
        {
            // copyData is stored before the null check, so Init(null) clears the previous stage
            // and returns false with every label left as it was.
            copyData = data;
            if (data == null)
                return false;
            if (nameLabel != null)
                nameLabel.text = data.CopyName;
            if (powerLabel != null)
                powerLabel.text = data.CopyNeedPower.ToString();
            RefreshSweepCount();
            // The copy type is passed on, but RefreshLimitTimes does not use it.
            RefreshLimitTimes(data.CurrentTimes, data.CanPlayTimes, data.CopyBaseData.CType);
            return true;
        }

        // The sweep tickets the player holds.
        public void RefreshSweepCount()
        {
            int count = 0;
            // Takes num from the first SWEEP_ROULEAU entry in EquipList order and ignores any
            // later ones; with no such entry the count stays 0.
            foreach (var equip in StaticData.EquipList)
            {
                if (equip.type == EquipmentType.SWEEP_ROULEAU)
                {
                    count = equip.num;
                    break;
                }
            }
            if (sweepLabel != null)
                sweepLabel.text = count.ToString();
        }

        // Attempts left today; a stage without a limit (0) shows none.
        public void RefreshLimitTimes(int currentTimes, int canPlayTimes, int copyType)
        {
            if (timesLabel == null)
                return;
            // For example, canPlayTimes 5 and currentTimes 2 give "3/5".
            timesLabel.text = canPlayTimes == 0 ? string.Empty : (canPlayTimes - currentTimes) + "/" + canPlayTimes;
        }

        public void CleanHero()
        {
            // Unity's Destroy runs at the end of the frame, but the list is cleared at once, so
            // cards added right after start a fresh list.
            foreach (GameObject go in heroes)
                Object.Destroy(go);
            heroes.Clear();
        }

        public void CleanItem()
        {
            foreach (GameObject go in items)
                Object.Destroy(go);
            items.Clear();
        }

        public void AddHero(GameObject go)
        {
            heroes.Add(go);
            if (heroGrid != null)
            {
                // Reparents the card and sets repositionNow so the grid lays out its children
                // again. Without a grid, the card keeps its old parent.
                go.transform.parent = heroGrid.transform;
                heroGrid.repositionNow = true;
            }
            // Setting transform.parent keeps the world scale, so the local scale is reset to one
            // after reparenting.
            go.transform.localScale = Vector3.one;
        }

        public void AddItem(GameObject go)
        {
            items.Add(go);
            if (itemGrid != null)
            {
                go.transform.parent = itemGrid.transform;
                itemGrid.repositionNow = true;
            }
            go.transform.localScale = Vector3.one;
        }
    }

    // A monster card of the stage screen.
    public class BattleBeforeHero : MonoBehaviour
    {
        public UILabel nameLabel;
        public int heroId;

        public void InitHero(int id)
        {
            heroId = id;
            if (nameLabel != null)
                nameLabel.text = Com.Cyvenex.H1.Blo.DictHeroDataBlo.GetDictHeroByHeroId(id).name;
        }
    }

    // A drop card of the stage screen.
    public class BattleBeforeItem : MonoBehaviour
    {
        public UISprite icon;
        public int goodsId;

        public void InitItem(int id)
        {
            goodsId = id;
            // When the id has no equipment, the sprite is left as it was.
            if (icon != null && UIEquipment.GetEquipById(id) != null)
                icon.spriteName = UIEquipment.GetEquipById(id).Icon;
        }
    }

    // A loot card of the sweep result.
    public class SweepDropItem : MonoBehaviour
    {
        public UILabel numLabel;
        public UISprite icon;
        public int goodsId;
        public int goodsNum;

        public void InitItem(int id, int num)
        {
            goodsId = id;
            goodsNum = num;
            if (numLabel != null)
                numLabel.text = num.ToString();
            if (icon != null && UIEquipment.GetEquipById(id) != null)
                icon.spriteName = UIEquipment.GetEquipById(id).Icon;
        }
    }

    // The two-enemies bar over the stage screen.
    public class twoenemiesbar : MonoBehaviour
    {
        public static twoenemiesbar instance;

        void Awake()
        {
            // Each Awake overwrites the static field, so the last bar to wake is the one instance
            // points to.
            instance = this;
        }

        public void Show()
        {
            gameObject.SetActive(true);
        }

        public void Hide()
        {
            gameObject.SetActive(false);
        }
    }
}
