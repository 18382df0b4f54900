/*
 * Tracks one equipment slot of a hero: which goods item fills it, whether the player lacks it,
 * holds it, can wear it or wears it, and its enchant level and exp. The constructors copy the
 * goods row and its values for each property. SetData marks the slot worn from a hero equip
 * record. EnchantEquip adds exp and climbs levels by the enchant table. Every method that changes
 * EnchantLevel calls RefreshEnchantAdds afterwards, which keeps the enchant bonus totals in step
 * with the level.
 */
using System.Collections.Generic;
using Com.Cyvenex.H1.Blo;
using Com.Cyvenex.H1.DbModel;

namespace UI
{
    public class UIHeroEquipment
    {
        public int heroId;
        public int EquipId;
        public int Location;
        public int quality;
        public string equipIcon;
        public EquipmentType Type;
        /// <summary>
        /// Starts as NOT_HAVE. RefreshState moves it among the three unworn states, and SetData and
        /// FakeEquip set DRESSED.
        /// </summary>
        public EquipmentState State = EquipmentState.NOT_HAVE;
        public EquipmentState ࡼ { get { return State; } set { State = value; } }
        public GoodsQuality cmu { get { return (GoodsQuality)quality; } }
        public string cmy;
        /// <summary>
        /// Declared dynamic, so members used on it are bound only at run time. SetData stores the
        /// record id here.
        /// </summary>
        public dynamic cog;
        public int ࢵ { get { return heroId; } set { heroId = value; } }
        public int coh;
        public int coi;
        public int coj { get { return Location; } set { Location = value; } }
        public int ࡃ { get { return EnchantExp; } set { EnchantExp = value; } }
        public int ࣃ;
        public int ࣅ { get { return EnchantLevel; } set { EnchantLevel = value; } }
        /// <summary>
        /// Compares the enchant level with coi. coi is 0 until SetData sets it, so this is already
        /// true at level 0 before then.
        /// </summary>
        public bool ࢇ { get { return ࣅ >= coi; } }
        public Dictionary<int, float> col { get { return TotalAttrAdds; } }
        public Dictionary<int, float> cok { get { return EnchantAttrAdds; } }
        public Dictionary<int, float> ࣂ { get { return EnchantTotalAttrAdds; } }
        public int EnchantLevel;
        public int EnchantExp;
        /// <summary>
        /// TotalAttrAdds holds each property's base value, and EnchantAttrAdds holds its gain for
        /// each enchant level; both are keyed by property id.
        /// </summary>
        public Dictionary<int, float> TotalAttrAdds = new Dictionary<int, float>();
        public Dictionary<int, float> EnchantAttrAdds = new Dictionary<int, float>();
        public Dictionary<int, float> EnchantTotalAttrAdds = new Dictionary<int, float>();

        public int HeroId { get { return heroId; } }
        public int goodsId { get { return EquipId; } }
        public int equipId { get { return EquipId; } }
        public int equipIndex { get { return Location; } }
        public int Slot { get { return Location; } }
        public int Quality { get { return quality; } }
        public GoodsQuality equipQulityType { get { return (GoodsQuality)quality; } }
        public EquipmentState equipState { get { return State; } }
        public EquipmentState state { get { return State; } }
        public int equipEnchantLevel { get { return EnchantLevel; } }
        /// <summary>
        /// Depends only on State: 0 when DRESSED and 1 in any other state.
        /// </summary>
        public int EquipEnchantLevel { get { return State == EquipmentState.DRESSED ? 0 : 1; } }
        /// <summary>
        /// The held count of this item from StaticData, or 0 when the item is not in the table.
        /// </summary>
        public int equipNum { get { UIEquipment e = UIEquipment.GetEquipById(EquipId); return e != null ? e.Count : 0; } }

        public UIHeroEquipment(DictGoods goods, int heroId, int location)
        {
            this.heroId = heroId;
            Location = location;
            EquipId = goods.GoodsId;
            quality = goods.GQId;
            equipIcon = goods.ResourceName;
            Type = (EquipmentType)goods.GTId;
            cmy = goods.GoodsName;
            // If a property id repeats, the later row overwrites the earlier one.
            foreach (DictGoodsProp prop in DictGoodsBlo.GetAllGoodsProps(goods.GoodsId.ToString()))
            {
                TotalAttrAdds[prop.PropId] = (float)prop.ValNum;
                EnchantAttrAdds[prop.PropId] = (float)prop.LevelProp;
            }
            // EnchantLevel is still 0 here, so every enchant total starts at 0.
            RefreshEnchantAdds();
        }

        /// <summary>
        /// Looks up the goods row by the equipment's id and runs the other constructor with it.
        /// </summary>
        public UIHeroEquipment(UIEquipment equipment, int heroId, int location)
            : this(DictGoodsBlo.GetGoodById(equipment.EquipId), heroId, location)
        {
        }

        public void SetData(InstHeroEquip data)
        {
            State = EquipmentState.DRESSED;
            cog = data.Id;
            EnchantLevel = data.Level;
            EnchantExp = data.Exp;
            // The enchant cap and the exp of the current level, by the quality's levels, as the begin-game build sets them.
            coi = System.Math.Max(DictEquipEnchantData.GetAllEquipQualityLevel().FindAll(x => x.GQId == quality).Count - 1, 0);
            coh = DictEquipEnchantData.GetEquipEnchantLevelUpExp(EnchantLevel, quality);
            RefreshEnchantAdds();
        }

        void RefreshEnchantAdds()
        {
            EnchantTotalAttrAdds.Clear();
            foreach (KeyValuePair<int, float> kv in EnchantAttrAdds)
            {
                // The total grows linearly with the level: a gain of 2.5 per level at enchant
                // level 4 gives 10.
                EnchantTotalAttrAdds[kv.Key] = kv.Value * EnchantLevel;
            }
        }

        /// <summary>
        /// Adds the exp, then levels up while the exp covers the current level's need, carrying the
        /// rest. Example: at level 1 with 10 exp and needs of 50 then 80, adding 130 gives 140.
        /// That becomes 90 at level 2 and then 10 at level 3, and level 3's need is left in coh.
        /// Returns whether any level was gained.
        /// </summary>
        public bool EnchantEquip(int addExp)
        {
            int oldLevel = EnchantLevel;
            EnchantExp += addExp;
            int need = DictEquipEnchantData.GetEquipEnchantLevelUpExp(EnchantLevel, quality);
            // A need of 0 or less ends the loop even with exp left over, so the exp stays without
            // raising the level.
            while (need > 0 && EnchantExp >= need)
            {
                EnchantExp -= need;
                EnchantLevel++;
                need = DictEquipEnchantData.GetEquipEnchantLevelUpExp(EnchantLevel, quality);
            }
            coh = need;
            RefreshEnchantAdds();
            return EnchantLevel > oldLevel;
        }

        public void RefreshState()
        {
            // A worn item stays DRESSED; only unworn slots are worked out again.
            if (State == EquipmentState.DRESSED)
            {
                return;
            }
            UIEquipment equipment = UIEquipment.GetEquipById(EquipId);
            UIHero hero = UIHero.GetHeroById(heroId);
            // No table entry or a count of zero means NOT_HAVE. With stock, the hero's level must
            // reach LevelLimit: level 30 against a limit of 30 can dress, and 29 cannot. A missing
            // hero also gives HAVE_CANNOT_DRESS.
            if (equipment == null || equipment.Count <= 0)
            {
                State = EquipmentState.NOT_HAVE;
            }
            else if (hero != null && hero.LevelId >= equipment.LevelLimit)
            {
                State = EquipmentState.HAVE_CAN_DRESS;
            }
            else
            {
                State = EquipmentState.HAVE_CANNOT_DRESS;
            }
        }

        public void FakeEquip()
        {
            // Spends one held item and marks the slot worn without a record, so cog, the enchant
            // level and the exp keep their earlier values until SetData runs, as ReFakeEquip does.
            // The item must be in the table.
            UIEquipment.GetEquipById(EquipId).AddCount(-1);
            State = EquipmentState.DRESSED;
        }

        public void ReFakeEquip(InstHeroEquip data)
        {
            SetData(data);
        }

        public void FirstEquip(InstHeroEquip data)
        {
            // Spends one held item, takes the record, and then has the hero add this slot's equip
            // bonus. Both the item and the hero must be found in their tables.
            UIEquipment.GetEquipById(EquipId).AddCount(-1);
            SetData(data);
            UIHero.GetHeroById(heroId).ATTR_AddEquip(Location);
        }
    }
}
