/*
 * Holds the settings for one cast of a skill. They are filled piece by piece from several
 * dictionary rows through its setters: the release row sets timing, motions, sounds and area; the
 * export row sets distance, speed and attack type; the select-target row sets the selector; the
 * projectile row sets the projectile. Transform and buffer rows are appended one at a time. The
 * setters touch mostly separate fields, except that SetSelector also overwrites HitSelected.
 * Nothing checks that every setter has been called.
 */
using System.Collections.Generic;
using Com.Cyvenex.H1.DbModel;
using UnityEngine;

namespace Battle
{
    public partial class OnceCast
    {
        public int CastId;
        public float Time;
        public BufferPositionType BufferPositoin = BufferPositionType.BODY;
        public Vector3 Direction;
        public float Distance;
        public float InherentTime;
        public float Speed;
        public float PreTime;
        /// <summary>
        /// Starts null and is only created by the first AddExportTrans call, so a cast with no
        /// transform rows keeps it null and readers must check for that.
        /// </summary>
        public List<TransCell> TransData;
        /// <summary>
        /// Created with the object, so AddBufferData can be called without any setup step.
        /// </summary>
        public List<BufferData> AttachBuffer = new List<BufferData>();
        public bool IsInitiative;
        public PassitiveMotionType CasterPassitiveMotion;
        public PassitiveMotionType TargetPassitiveMotion;
        public SkillSelector Selector;
        public bool LockTarget;
        public EffectData CastEffect;
        public EffectData AreaEffect;
        public EffectData OnHitEffect;

        public AttackType AttackType;

        /// <summary>
        /// Stays true unless SetSelector replaces it with the select row's IsSelect flag.
        /// </summary>
        public bool HitSelected = true;

        public ProjectData ProjectData;

        public float Radius;

        public float HPDamageppr;

        public float TotalHPDamageppr;

        public int SkillIdx;

        public string StartSoundName;

        public string OnHitSoundName;

        public void SetProjectData(DictHeroSkillProjectile projectile)
        {
            ProjectData = new ProjectData(projectile);
        }

        public void AddBufferData(BufferData buffer)
        {
            AttachBuffer.Add(buffer);
        }

        public void SetSelector(DictHeroSkillSelectTarget select)
        {
            Selector = new SkillSelector(select);
            // Besides storing the selector, this overwrites HitSelected, so calling SetSelector
            // after setting HitSelected by hand discards that value.
            HitSelected = select.IsSelect;
        }

        public void AddExportTrans(DictHeroSkillExprotTransform trans)
        {
            if (TransData == null)
            {
                TransData = new List<TransCell>();
            }
            // Cells keep the order in which rows are added; the percent and scale come from the
            // row as floats.
            TransData.Add(new TransCell(trans.BoneNode, (float)trans.MovePercent, (float)trans.Scale));
        }

        public void SetExport(DictHeroSkillExport dict)
        {
            Distance = (float)dict.Distance;
            Speed = (float)dict.Speed;
            // True only when IsActivity is exactly "p"; the comparison is case-sensitive, and a
            // null or any other text gives false.
            IsInitiative = dict.IsActivity == "p";
            // The row's number is cast straight to the enum with no range check, so a value with
            // no named member is stored as is.
            AttackType = (AttackType)dict.SkillType;
        }

        public void SetOnceCastDict(DictHeroSkillRelease release)
        {
            // CastId takes the row's ReleaseType.
            CastId = release.ReleaseType;
            Time = (float)release.Time;
            CasterPassitiveMotion = (PassitiveMotionType)release.Motion;
            TargetPassitiveMotion = (PassitiveMotionType)release.TargetMotion;
            PreTime = (float)release.PreTime;
            StartSoundName = release.SoundName;
            OnHitSoundName = release.SoundNamget;
            SkillIdx = release.SkillIdx;
            InherentTime = (float)release.InherentTime;
            HPDamageppr = (float)release.HPDamageppr;
            // Position is nullable; a row with no position gets BODY.
            BufferPositoin = (BufferPositionType)release.Position.GetValueOrDefault();
            Radius = (float)release.Radius;
        }
    }

    /// <summary>
    /// Plain holder for one transform row: bone, move percent and scale, stored exactly as passed
    /// to the constructor.
    /// </summary>
    public class TransCell
    {
        public int Bone;
        public float Percent;
        public float Scale;

        public TransCell(int bone, float per, float scale)
        {
            Bone = bone;
            Percent = per;
            Scale = scale;
        }
    }
}
