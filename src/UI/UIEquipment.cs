/*
 * Describes one equipment item from a goods dictionary row, plus how many the player holds, with
 * many alias properties over the same few fields. Static helpers look items up in
 * StaticData.equipments, order them by quality and then id, and pass drop counts on to
 * StaticData.AddEquipment.
 */
using System.Collections.Generic;
using Com.Cyvenex.H1.DbModel;

namespace UI
{
    public class UIEquipment
    {
        public int EquipId;
        public string name;
        public EquipmentType Type;
        public int quality;
        public string Icon;
        public int Count;
        public int ExpValue;
        public int equipMoney;
        public int sellMoney;
        public int LevelLimit;
        public int Wake_up_type;
        /// <summary>
        /// Returns the cnc list itself, so copyList and copyIds share it. IsCopyEquipment becomes
        /// true once the list holds any id.
        /// </summary>
        public List<int> TargetCopyIdList { get { return cnc; } }

        public int ࢥ { get { return EquipId; } }
        public int ࣃ { get { return ExpValue; } }
        /// <summary>
        /// Reads and writes Count, the same field that InitByGoods sets and AddCount changes.
        /// </summary>
        public int ࢭ { get { return Count; } set { Count = value; } }
        public int ࢶ;
        public long cna;
        public string ࡵ;
        public EquipmentType ࡓ { get { return Type; } }
        public GoodsQuality cmu { get { return (GoodsQuality)quality; } }
        public List<string> ࢳ = new List<string>();
        public List<int> ࠏ = new List<int>();
        public List<int> cnb = new List<int>();
        public List<int> cnc = new List<int>();

        public int ID { get { return EquipId; } }
        public string equipName { get { return name; } }
        public string cfgNanme { get { return name; } }
        public EquipmentType equipType { get { return Type; } }
        public EquipmentType EquipType { get { return Type; } }
        public EquipmentType KIND { get { return Type; } }
        public EquipmentType ChildType { get { return Type; } }
        public string m_Quality { get { return QualityIconName; } }
        public GoodsQuality qualityType { get { return (GoodsQuality)quality; } }
        public GoodsQuality iColorLv { get { return (GoodsQuality)quality; } }
        public string icon_id { get { return Icon; } }
        public string ICON { get { return Icon; } }
        public string SMALL_ICON { get { return Icon; } }
        public string IconName { get { return Icon; } }
        public string m_Resource_ID { get { return Icon; } }
        public string currIconID { get { return Icon; } }
        /// <summary>
        /// The sprite name is built from the quality number: quality 3 gives "UI_weapon_kuang_3".
        /// m_Quality returns this same name.
        /// </summary>
        public string QualityIconName { get { return "UI_weapon_kuang_" + quality; } }
        public int totalCount { get { return Count; } }
        public int EquipNumber { get { return Count; } }
        public List<int> copyList { get { return TargetCopyIdList; } }
        public List<int> copyIds { get { return TargetCopyIdList; } }
        public EquipmentType type { get { return Type; } }
        /// <summary>
        /// Info and fileDesc read the first description line. Desc needs at least one entry, or the
        /// index throws ArgumentOutOfRangeException.
        /// </summary>
        public string Info { get { return Desc[0]; } }
        public string fileDesc { get { return Desc[0]; } }
        public bool IsCopyEquipment { get { return TargetCopyIdList.Count > 0; } }
        /// <summary>
        /// ReEnchantLevel reads enchantFlags, which reads Count, so both names return the held
        /// count.
        /// </summary>
        public int ReEnchantLevel { get { return enchantFlags; } }
        public bool isEnchanted { get { return UpgradeEquipmentIdList.Count > 0; } }
        public int enchantFlags { get { return Count; } }
        public int Slot { get { return quality; } }
        public GoodsQuality equipQuality { get { return (GoodsQuality)quality; } }
        public int currLevel { get { return LevelLimit; } }
        public int currSoulId { get { return EquipId; } }
        public int damage { get { return ExpValue; } }
        public int soulCount { get { return Count; } }
        public int num { get { return Count; } }
        public EquipmentType m_Equip_Type { get { return Type; } }
        public int m_PrefixName { get { return EquipId; } }
        public string sprite { get { return Icon; } }
        public string iconStr { get { return Icon; } }

        /// <summary>
        /// Count starts at 0 until InitByGoods sets it; the goods type id is cast straight to
        /// EquipmentType.
        /// </summary>
        public UIEquipment(DictGoods data)
        {
            EquipId = data.GoodsId;
            name = data.GoodsName;
            Type = (EquipmentType)data.GTId;
            quality = data.GQId;
            Icon = data.ResourceName;
            ExpValue = data.EnchantingExp;
            equipMoney = data.CompoundPrice;
            sellMoney = data.SellPrice;
            LevelLimit = data.NeedHeroLevel;
            ࢶ = data.StackNum;
        }

        public List<string> Desc { get { return ࢳ; } }

        public List<int> UpgradeEquipmentIdList { get { return ࠏ; } }
        public List<int> UpgradeEquipmentIdCountList { get { return cnb; } }

        public void InitByGoods(InstPlayerGoods data)
        {
            // Overwrites the held count instead of adding to it.
            Count = data.Num;
        }

        public void AddCount(int num)
        {
            // Clamps at zero: a count of 2 with num of -5 gives 0, not -3.
            Count = System.Math.Max(0, Count + num);
        }

        public static UIEquipment GetEquipById(int id)
        {
            // Returns null when the table is not loaded or has no such id, so callers must check
            // the result.
            if (StaticData.equipments == null || !StaticData.equipments.ContainsKey(id))
            {
                return null;
            }
            return StaticData.equipments[id];
        }

        /// <summary>
        /// Higher quality comes first, then lower id. Qualities 5 and 3 put the 5 first, and two
        /// items of quality 4 with ids 12 and 7 put 7 first. The signature fits List.Sort.
        /// </summary>
        public static int Comparetor(UIEquipment x, UIEquipment y)
        {
            if (x.quality != y.quality)
            {
                return y.quality.CompareTo(x.quality);
            }
            return x.EquipId.CompareTo(y.EquipId);
        }

        public static void AddEquipemnt(object data)
        {
            // Any data that is not a Dictionary<int, int> is ignored without an error.
            Dictionary<int, int> drops = data as Dictionary<int, int>;
            if (drops != null)
            {
                StaticData.AddEquipment(drops);
            }
        }
    }
}
