/*
 * Holds one hero row: identity, career, default star, base stats, battle position, size and
 * resource names. Many read-only properties return these same fields under other names, so each
 * stat has one stored value that every name reads. Only ParamA, ParamB, ParamC and Cute are stored
 * outside the base fields, and they start at 0.
 */
namespace Com.Cyvenex.H1.DbModel
{
    public class DictHero
    {
        public int HeroId;
        public string HeroName;
        public string HeroSex;
        public int CareerId;
        public int DefaultStarId;
        public double DefaultSTR;
        public double DefaultAGI;
        public double DefaultINT;
        public double DefaultPhyATK;
        public double DefaultMagATK;
        public double DefaultPhyDEF;
        public double DefaultMagDEF;
        public double DefaultHP;
        public double DefaultPhyCrit;
        public int StarGoodsId;
        public int GoldNum;
        public string HeroDesc;
        public string Voiceover;
        public int BattlePos;
        public int BattlePosWeight;
        public double Height;
        public double Speed;
        public double HalfWidth;
        public bool IsShow;
        public string ResourceName;
        public int TypeClassId;
        public string DeadVoiceName;
        /// <summary>
        /// HeroID and resourceId return HeroId; Name and name return HeroName; Summary returns
        /// HeroDesc.
        /// </summary>
        public int HeroID { get { return HeroId; } }
        public string Summary { get { return HeroDesc; } }
        /// <summary>
        /// Attributes returns CareerId, so code that reads it gets the career id.
        /// </summary>
        public int Attributes { get { return CareerId; } }
        public string Name { get { return HeroName; } }
        public string Sex { get { return HeroSex; } }
        /// <summary>
        /// ModelName, Avatar, Picture, ࡪ and heroType all return ResourceName, so one stored name
        /// serves all five; changing ResourceName changes every one of them.
        /// </summary>
        public string ModelName { get { return ResourceName; } }
        public string Avatar { get { return ResourceName; } }
        public string Picture { get { return ResourceName; } }
        /// <summary>
        /// ChipID returns StarGoodsId, Position returns BattlePos, DoorID returns BattlePosWeight
        /// and StarID returns DefaultStarId.
        /// </summary>
        public int ChipID { get { return StarGoodsId; } }
        public int Position { get { return BattlePos; } }
        public int DoorID { get { return BattlePosWeight; } }
        public int StarID { get { return DefaultStarId; } }
        /// <summary>
        /// RecruitCost wraps GoldNum as int?, so it is never null.
        /// </summary>
        public int? RecruitCost { get { return GoldNum; } }
        /// <summary>
        /// These stat properties return the Default fields unchanged; for example, with DefaultSTR
        /// at 12.5, Strength reads 12.5.
        /// </summary>
        public double Strength { get { return DefaultSTR; } }
        public double Intelligence { get { return DefaultINT; } }
        public double Agility { get { return DefaultAGI; } }
        public double PhysicalAttack { get { return DefaultPhyATK; } }
        public double MagicAttack { get { return DefaultMagATK; } }
        public double PhysicalResistance { get { return DefaultPhyDEF; } }
        public double MagicResistance { get { return DefaultMagDEF; } }
        public double Hp { get { return DefaultHP; } }
        public double PhysicalCrit { get { return DefaultPhyCrit; } }
        /// <summary>
        /// Nullable fields set to 0, so a new instance reads 0 rather than null until something
        /// assigns null.
        /// </summary>
        public double? ParamA = 0;
        public double? ParamB = 0;
        public double? ParamC = 0;
        public int? Cute = 0;
        /// <summary>
        /// ࡍ wraps TypeClassId as int?, so it is never null.
        /// </summary>
        public int? ࡍ { get { return TypeClassId; } }
        public string ࡪ { get { return ResourceName; } }
        public string name { get { return HeroName; } }
        public int resourceId { get { return HeroId; } }
        public string heroType { get { return ResourceName; } }
    }
}
