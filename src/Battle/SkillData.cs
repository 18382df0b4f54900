/*
 * Builds a skill definition from a DictHeroSkill row, then collects its OnceCast entries and an
 * optional extra trigger. SetDictData must run before AddOnceCast. OnceCast starts null, so adding
 * first throws a NullReferenceException. SetDictData also creates a fresh empty list, so calling
 * it again drops casts added earlier. SetOnceCast can be used instead to hand over a ready list.
 * Optional flags in the row become false when they are missing.
 */
using System.Collections.Generic;
using Com.Cyvenex.H1.DbModel;

namespace Battle
{
    public partial class SkillData
    {
        public int SkillId;
        public SkillClassId SkillType;
        public string AnimName;
        public string EffectName;
        public float CastTime;
        public float CastingTime = 0;
        public string CastEfName;
        public float CastCool;
        public ExtraTrigger ExtrTriger;
        public float Range;
        public int SkillEffectDictId;
        public bool IsCallSkill;
        public int CallTargetId;
        /// <summary>
        /// These defaults only hold until SetDictData overwrites both radii from the row.
        /// </summary>
        public float ImpactRadius = 100;
        public float AngleRadius = 5;
        public float NextHitInterval;
        public float ExportInterval;
        public float ReloadSpeed;
        public List<OnceCast> OnceCast;
        public bool IsComboSkill;
        public string AuraName;
        public string AuraPositinon;
        public int DescriptionId;

        public void SetDictData(DictHeroSkill dicSkill)
        {
            DescriptionId = dicSkill.DescriptionId;
            CallTargetId = dicSkill.CallTargetId;
            SkillId = dicSkill.id;
            AnimName = dicSkill.AnimName;
            CastEfName = dicSkill.CastEffectName;
            CastTime = (float)dicSkill.CastTime;
            SkillType = (SkillClassId)dicSkill.SkillType;
            ExportInterval = (float)dicSkill.ExportInterval;
            ReloadSpeed = (float)dicSkill.ReloadSpeed;
            // Each call starts a new empty list, so casts must be added after this method and not
            // before.
            OnceCast = new List<OnceCast>();
            CastCool = (float)dicSkill.CastCool;
            ImpactRadius = (float)dicSkill.ImpactRadius;
            AngleRadius = (float)dicSkill.AngleRadius;
            NextHitInterval = (float)dicSkill.NextHitInterval;
            CastingTime = (float)dicSkill.CastingTime;
            SkillEffectDictId = dicSkill.SkillEffectId;

            // A missing value in the nullable column counts as false, and the same holds for
            // IsComboSkill below.
            if (dicSkill.IsCallSkill.HasValue)
            {
                IsCallSkill = dicSkill.IsCallSkill.Value;
            }
            else
            {
                IsCallSkill = false;
            }

            if (dicSkill.IsComboSkill.HasValue)
            {
                IsComboSkill = dicSkill.IsComboSkill.Value;
            }
            else
            {
                IsComboSkill = false;
            }

            AuraName = dicSkill.AuraName;
            AuraPositinon = dicSkill.AuraPosition;
        }

        public void SetOnceCast(List<OnceCast> onceCast)
        {
            // Stores the caller's list itself, so later AddOnceCast calls and any changes by the
            // caller act on the same list.
            OnceCast = onceCast;
        }

        public void AddOnceCast(OnceCast once)
        {
            OnceCast.Add(once);
        }

        public void SetExtraTrigger(DictHeroSkillTriger trigger)
        {
            // A missing trigger row becomes ExtraTrigger.NONE; otherwise TriggerType is cast to
            // the enum without a range check.
            if (trigger  == null)
            {
                ExtrTriger = ExtraTrigger.NONE;
            }
            else
            {
                 ExtrTriger = (ExtraTrigger)trigger.TriggerType;
            }
        }
    }
}
