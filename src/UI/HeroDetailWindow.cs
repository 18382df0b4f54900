/*
 * Fills a hero detail panel from one hero record and stacks its labels from top to bottom inside a
 * scroll view. Init stores an employ-info id and a hero id. Enabling the object starts the
 * _Refresh coroutine, while Refresh does the same layout at once without yielding. Both look the
 * hero up, reset the scroll view, and place each assigned label at a running y offset that starts
 * at StartOffsetY and drops by each label's drawn height plus a gap. They then build one
 * multi-line stat block of base values with colored bonuses and put it into kLabel below the
 * header rows.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

namespace UI
{
    /// <summary>
    /// The label objects are public fields assigned in the scene. Any of the seven header objects
    /// may be null and is then skipped, but scrollViewObj and kLabel are used without a check and
    /// must be assigned.
    /// </summary>
    public class HeroDetailWindow : MonoBehaviour 
    {
        /// <summary>
        /// Needs a child named "titlelabel" holding a UILabel. That label gets text 4147, and this
        /// title takes a 10 unit gap below it instead of LineHeight.
        /// </summary>
        public GameObject basicTitleObj;
        /// <summary>
        /// Laid out like basicTitleObj, with text 4148, placed after the name and description rows
        /// and before the attribute rows.
        /// </summary>
        public GameObject seniorTitleObj;
        public GameObject heroNameObj;
        public GameObject extraObj;
        public GameObject heroDescObj;
        public GameObject detailAttributeObj;
        public GameObject seniorAttributeObj;
        public GameObject speedAttributeObj;
        public GameObject scrollViewObj;
        /// <summary>
        /// Receives the whole stat block at the offset left after the header rows. Its own height
        /// is never measured, so nothing is placed below it.
        /// </summary>
        public GameObject kLabel;
        /// <summary>
        /// Hero id passed to whichever lookup is chosen. Reset sets it to -1.
        /// </summary>
        private int mHeroId;
        /// <summary>
        /// A value of -1 selects UIHero.GetHeroById. Any other value, including the default 0 when
        /// neither Init nor Reset has run, goes through the employ cache together with mHeroId.
        /// </summary>
        private long mEmployInfoId;
        /// <summary>
        /// Gap added below each name, description and attribute label on top of its drawn height.
        /// The two titles use 10 instead.
        /// </summary>
        private const float LineHeight = 5;
        /// <summary>
        /// Local y of the first placed element. Each later element sits lower, at a smaller y.
        /// </summary>
        private const float StartOffsetY = 250;
        

	    void Start () 
        {
	
	    }
	
	    
	    void Update () 
        {
	
	    }
        /// <summary>
        /// StartCoroutine runs _Refresh synchronously up to its first yield, so the header rows are
        /// laid out in the enabling frame. Init must therefore be called before the object is
        /// enabled for the new ids to be used.
        /// </summary>
        void OnEnable()
        {
            StartCoroutine(_Refresh());
        }

        /// <summary>
        /// Only stores the ids. Nothing is redrawn until the next enable or an explicit Refresh
        /// call.
        /// </summary>
        public void Init(long employInfoId, int heroId)
        {
            mHeroId = heroId;
            mEmployInfoId = employInfoId;
        }

        /// <summary>
        /// After this, both ids are -1, so the next refresh takes the GetHeroById path with id -1.
        /// Unity also calls a method with this name in the editor when the component is added or
        /// reset.
        /// </summary>
        public void Reset()
        {
            mHeroId = -1;
            mEmployInfoId = -1;
        }


        /// <summary>
        /// Lays out the header rows in the current frame, waits one frame, then builds and places
        /// the stat block, and waits one more frame before ending.
        /// </summary>
        private IEnumerator _Refresh()
        {
            UIHero hero = null;
            // The employ cache lookup takes both ids; the plain lookup uses only the hero id.
            // Whichever runs, the result is dereferenced below without a null check, so it must
            // return a record.
            if (mEmployInfoId != -1)
            {
                hero = UIEmploy.GetGlanceEmployHeroInfoFromCache(mEmployInfoId, mHeroId);
            }
            else
            {
                hero = UIHero.GetHeroById(mHeroId);

            }
            // Puts the vertical scroll bar back to 0 and has the scroll view recompute its
            // position and bars. Each refresh therefore starts from the same scroll state rather
            // than keeping the previous hero's scroll position.
            scrollViewObj.GetComponent<UIScrollView>().verticalScrollBar.value = 0f;
            scrollViewObj.GetComponent<UIScrollView>().UpdatePosition();
            scrollViewObj.GetComponent<UIScrollView>().UpdateScrollbars();
            // Running top edge for the next element. Every branch below places its object here,
            // then lowers the offset, so skipping a null object closes the gap instead of leaving
            // a hole.
            float offsetY = StartOffsetY;
            if (basicTitleObj != null)
            {
                basicTitleObj.transform.localPosition = new Vector3(0, offsetY, 0);
                // The title text is set before the height is read, so the measurement reflects the
                // new string.
                UILabel label = basicTitleObj.transform.FindChild("titlelabel").GetComponent<UILabel>();
                label.text = LanguageTools.GetText(4147);
                // In NGUI, drawingDimensions holds left, bottom, right and top, so the absolute
                // difference of y and w is the drawn height. For a 30 unit tall title, offsetY
                // goes from 250 to 250 - (30 + 10) = 210.
                offsetY -= (Math.Abs(label.drawingDimensions.y - label.drawingDimensions.w) + 10f);
            }

            if (heroNameObj != null)
            {
                // The text is assigned before the height is read below. A 20 unit tall name placed
                // at 210 moves the offset to 210 - (20 + 5) = 185, which is where the description
                // starts.
                heroNameObj.GetComponent<UILabel>().text = hero.heroName;
                heroNameObj.transform.localPosition = new Vector3(0, offsetY, 0);
                UILabel label = heroNameObj.GetComponent<UILabel>();
                offsetY -= (Math.Abs(label.drawingDimensions.y - label.drawingDimensions.w) + LineHeight);
            }

            if (heroDescObj != null)
            {
                // The description is wrapped by GetColoredRichText with RichTextColorData.tag. Its
                // height then depends on how many lines that text wraps to.
                heroDescObj.GetComponent<UILabel>().text = RichTextColorData.GetColoredRichText(hero.desc, RichTextColorData.tag);
                heroDescObj.transform.localPosition = new Vector3(0, offsetY, 0);
                UILabel label = heroDescObj.GetComponent<UILabel>();
                offsetY -= (Math.Abs(label.drawingDimensions.y - label.drawingDimensions.w) + LineHeight);
            }

            if (seniorTitleObj != null)
            {
                seniorTitleObj.transform.localPosition = new Vector3(0, offsetY, 0);
                UILabel label = seniorTitleObj.transform.FindChild("titlelabel").GetComponent<UILabel>();
                label.text = LanguageTools.GetText(4148);
                offsetY -= (Math.Abs(label.drawingDimensions.y - label.drawingDimensions.w) + 10f);
            }

            // 攻击力
            if (detailAttributeObj != null)
            {
                // GetText(4030) is used as a format string, and hero.Attack fills its {0} slot
                // with default formatting, not the "f0" used in the stat block.
                detailAttributeObj.GetComponent<UILabel>().text = string.Format(LanguageTools.GetText(4030), hero.Attack.ToString());
                detailAttributeObj.transform.localPosition = new Vector3(0, offsetY, 0);
                UILabel label = detailAttributeObj.GetComponent<UILabel>();
                offsetY -= (Math.Abs(label.drawingDimensions.y - label.drawingDimensions.w) + LineHeight);
            }
            // 防御力
            if (seniorAttributeObj != null)
            {
                seniorAttributeObj.GetComponent<UILabel>().text = string.Format(LanguageTools.GetText(4031), hero.Defense.ToString());
                seniorAttributeObj.transform.localPosition = new Vector3(0, offsetY, 0);
                UILabel label = seniorAttributeObj.GetComponent<UILabel>();
                offsetY -= (Math.Abs(label.drawingDimensions.y - label.drawingDimensions.w) + LineHeight);
            }
            if (speedAttributeObj != null)
            {
                speedAttributeObj.GetComponent<UILabel>().text = string.Format(LanguageTools.GetText(4032), hero.Speed.ToString());
                speedAttributeObj.transform.localPosition = new Vector3(0, offsetY, 0);
                UILabel label = speedAttributeObj.GetComponent<UILabel>();
                offsetY -= (Math.Abs(label.drawingDimensions.y - label.drawingDimensions.w) + LineHeight);
            }

            // Yielding a plain value makes Unity resume the coroutine on the next frame. The stat
            // block is therefore assigned one frame after the header, at the offset already
            // computed above.
            yield return 1;

            //基础属性
            StringBuilder sb = new StringBuilder();
            // Each line is a localized format string filled with the base value at zero decimals,
            // followed by the bonus in the RichTextColorData.add color. The bonus is shown only
            // when Math.Round gives a nonzero result. Math.Round rounds halves to even, so a bonus
            // of 0.5 is hidden and 1.5 is shown. Power 120.4 with a bonus of 15.6 reads "120"
            // followed by a colored " +16". A bonus of -3 is printed as " +-3".
            sb.AppendLine(string.Format(LanguageTools.GetText(4048), hero.Power.ToString("f0") + RichTextColorData.GetColoredRichText( Math.Round(hero.addPowerValue, 0) == 0 ? string.Empty : " +" + hero.addPowerValue.ToString("f0"), RichTextColorData.add)));
            sb.AppendLine(string.Format(LanguageTools.GetText(4050), hero.Agility.ToString("f0") + RichTextColorData.GetColoredRichText(Math.Round(hero.addAgilityValue, 0) == 0 ? string.Empty : " +" + hero.addAgilityValue.ToString("f0"), RichTextColorData.add)));
            sb.AppendLine(string.Format(LanguageTools.GetText(4049), hero.Intellect.ToString("f0") + RichTextColorData.GetColoredRichText(Math.Round(hero.addIntellectValue, 0) == 0 ? string.Empty : " +" + hero.addIntellectValue.ToString("f0"), RichTextColorData.add)));
            sb.AppendLine(string.Format(LanguageTools.GetText(4033), hero.outAttack.ToString("f0") + RichTextColorData.GetColoredRichText(Math.Round(hero.addOutAttackVal, 0) == 0 ? string.Empty : " +" + hero.addOutAttackVal.ToString("f0"), RichTextColorData.add)));
            sb.AppendLine(string.Format(LanguageTools.GetText(4034), hero.magicAttack.ToString("f0") + RichTextColorData.GetColoredRichText(Math.Round(hero.addMagicAttackVal, 0) == 0 ? string.Empty : " +" + hero.addMagicAttackVal.ToString("f0"), RichTextColorData.add)));
            sb.AppendLine(string.Format(LanguageTools.GetText(4035), hero.defense.ToString("f0") + RichTextColorData.GetColoredRichText(Math.Round(hero.addDefense, 0) == 0 ? string.Empty : " +" + hero.addDefense.ToString("f0"), RichTextColorData.add)));
            sb.AppendLine(string.Format(LanguageTools.GetText(4036), hero.speed.ToString("f0") + RichTextColorData.GetColoredRichText(Math.Round(hero.addSpeedValue, 0) == 0 ? string.Empty : " +" + hero.addSpeedValue.ToString("f0"), RichTextColorData.add)));
            sb.AppendLine(string.Format(LanguageTools.GetText(4037), hero.dodge.ToString("f0") + RichTextColorData.GetColoredRichText(Math.Round(hero.addDodge, 0) == 0 ? string.Empty : " +" + hero.addDodge.ToString("f0"), RichTextColorData.add)));
            sb.AppendLine(string.Format(LanguageTools.GetText(4038), hero.Hit.ToString("f0") + RichTextColorData.GetColoredRichText(Math.Round(hero.addHit, 0) == 0 ? string.Empty : " +" + hero.addHit.ToString("f0"), RichTextColorData.add)));
            // Rows from here on appear only when the base value or the bonus is at least 0.5. For
            // example, critPercent 0.3 with a bonus of 0 adds no line, so the block can have from
            // nine to twenty-one lines.
            if (hero.critPercent >= 0.5f || hero.addCriticalPercent >= 0.5f)
                sb.AppendLine(string.Format(LanguageTools.GetText(4039), hero.critPercent.ToString("f0") + RichTextColorData.GetColoredRichText(Math.Round(hero.addCriticalPercent, 0) == 0 ? string.Empty : " +" + hero.addCriticalPercent.ToString("f0"), RichTextColorData.add)));
            if (hero.criticalHarmPercent >= 0.5f || hero.addCriticalHarmPercent >= 0.5f)
                sb.AppendLine(string.Format(LanguageTools.GetText(4040), hero.criticalHarmPercent.ToString("f0") + RichTextColorData.GetColoredRichText(Math.Round(hero.addCriticalHarmPercent, 0) == 0 ? string.Empty : " +" + hero.addCriticalHarmPercent.ToString("f0"), RichTextColorData.add)));
            if (hero.criticalAbsorbPercent >= 0.5f || hero.addCriticalAbsorbPercent >= 0.5f)
                sb.AppendLine(string.Format(LanguageTools.GetText(4041), hero.criticalAbsorbPercent.ToString("f0") + RichTextColorData.GetColoredRichText(Math.Round(hero.addCriticalAbsorbPercent, 0) == 0 ? string.Empty : " +" + hero.addCriticalAbsorbPercent.ToString("f0"), RichTextColorData.add)));
            // From this row on, the bonus text is chosen by comparing the raw value with 0 exactly
            // rather than after rounding. A bonus of 0.3 therefore appears as " +0" whenever the
            // row is shown.
            if (hero.parryPercent >= 0.5f || hero.addParryPercent >= 0.5f)
                sb.AppendLine(string.Format(LanguageTools.GetText(4042), hero.parryPercent.ToString("f0") + RichTextColorData.GetColoredRichText(hero.addParryPercent == 0 ? string.Empty : " +" + hero.addParryPercent.ToString("f0"), RichTextColorData.add)));
            if (hero.addParryHarmPercent >= 0.5f || hero.parryHarmPercent >= 0.5f)
                sb.AppendLine(string.Format(LanguageTools.GetText(4043), hero.parryHarmPercent.ToString("f0") + RichTextColorData.GetColoredRichText(hero.addParryHarmPercent == 0 ? string.Empty : " +" + hero.addParryHarmPercent.ToString("f0"), RichTextColorData.add)));
            
            if (hero.parryAbsorbPercent >= 0.5f || hero.addParryAbsorbPercent >= 0.5f)
                sb.AppendLine(string.Format(LanguageTools.GetText(4044), hero.parryAbsorbPercent.ToString("f0") + RichTextColorData.GetColoredRichText(hero.addParryAbsorbPercent == 0 ? string.Empty : " +" + hero.addParryAbsorbPercent.ToString("f0"), RichTextColorData.add)));
            if (hero.shieldPercent >= 0.5f || hero.addshieldPercent >= 0.5f)
                sb.AppendLine(string.Format(LanguageTools.GetText(4045), hero.shieldPercent.ToString("f0") + RichTextColorData.GetColoredRichText(hero.addshieldPercent == 0 ? string.Empty : " +" + hero.addshieldPercent.ToString("f0"), RichTextColorData.add)));
            if (hero.shieldAbsorbPercent >= 0.5f || hero.addshieldAbsorbPercent >= 0.5f)
                sb.AppendLine(string.Format(LanguageTools.GetText(4046), hero.shieldAbsorbPercent.ToString("f0") + RichTextColorData.GetColoredRichText(hero.addshieldAbsorbPercent == 0 ? string.Empty : " +" + hero.addshieldAbsorbPercent.ToString("f0"), RichTextColorData.add)));
            if (hero.slayHatredPercent >= 0.5f || hero.addslayHatredPercent >= 0.5f)
                sb.AppendLine(string.Format(LanguageTools.GetText(4047), hero.slayHatredPercent.ToString("f0") + RichTextColorData.GetColoredRichText(hero.addslayHatredPercent == 0 ? string.Empty : " +" + hero.addslayHatredPercent.ToString("f0"), RichTextColorData.add)));
            // This row is gated on ignoreParryPercent and addfeintParryPercent and uses text 4740.
            // It appears only in the coroutine; Refresh builds no such row.
            if (hero.ignoreParryPercent >= 0.5f || hero.addfeintParryPercent >= 0.5f)
                sb.AppendLine(string.Format(LanguageTools.GetText(4740), hero.ignoreParryPercent.ToString("f0") + RichTextColorData.GetColoredRichText(hero.addfeintParryPercent == 0 ? string.Empty : " +" + hero.addfeintParryPercent.ToString("f0"), RichTextColorData.add)));

            // AppendLine leaves a trailing line break after the last row, so the label text always
            // ends with an empty line.
            kLabel.GetComponent<UILabel>().text = sb.ToString();
            kLabel.transform.localPosition = new Vector3(0, offsetY, 0);

            // Waits one more frame before the coroutine ends; nothing follows it.
            yield return 1;
        }

        /// <summary>
        /// Same lookup, scroll reset, header layout and stat block as _Refresh, but finished within
        /// the call with no frame waits. It differs in showing a negative speed bonus without the
        /// plus sign and in omitting the 4740 row.
        /// </summary>
        public void Refresh()
        {
            UIHero hero = null;
            if (mEmployInfoId != -1)
            {
                hero = UIEmploy.GetGlanceEmployHeroInfoFromCache(mEmployInfoId, mHeroId);
            }
            else
            {
                hero = UIHero.GetHeroById(mHeroId);

            }
            scrollViewObj.GetComponent<UIScrollView>().verticalScrollBar.value = 0f;
            scrollViewObj.GetComponent<UIScrollView>().UpdatePosition();
            scrollViewObj.GetComponent<UIScrollView>().UpdateScrollbars();
            float offsetY = StartOffsetY;
            if (basicTitleObj != null)
            {
                basicTitleObj.transform.localPosition = new Vector3(0, offsetY, 0);
                UILabel label = basicTitleObj.transform.FindChild("titlelabel").GetComponent<UILabel>();
                label.text = LanguageTools.GetText(4147);
                offsetY -= (Math.Abs(label.drawingDimensions.y - label.drawingDimensions.w) + 10f);
            }

            if (heroNameObj != null)
            {
                heroNameObj.GetComponent<UILabel>().text = hero.heroName;
                heroNameObj.transform.localPosition = new Vector3(0, offsetY, 0);
                UILabel label = heroNameObj.GetComponent<UILabel>();
                offsetY -= (Math.Abs(label.drawingDimensions.y - label.drawingDimensions.w) + LineHeight);
            }

            if (heroDescObj != null)
            {
                heroDescObj.GetComponent<UILabel>().text = RichTextColorData.GetColoredRichText(hero.desc, RichTextColorData.tag);
                heroDescObj.transform.localPosition = new Vector3(0, offsetY, 0);
                UILabel label = heroDescObj.GetComponent<UILabel>();
                offsetY -= (Math.Abs(label.drawingDimensions.y - label.drawingDimensions.w) + LineHeight);
            }

            if (seniorTitleObj != null)
            {
                seniorTitleObj.transform.localPosition = new Vector3(0, offsetY, 0);
                UILabel label = seniorTitleObj.transform.FindChild("titlelabel").GetComponent<UILabel>();
                label.text = LanguageTools.GetText(4148);
                offsetY -= (Math.Abs(label.drawingDimensions.y - label.drawingDimensions.w) + 10f);
            }

            // 攻击力
            if (detailAttributeObj != null)
            {
                detailAttributeObj.GetComponent<UILabel>().text = string.Format(LanguageTools.GetText(4030), hero.Attack.ToString());
                detailAttributeObj.transform.localPosition = new Vector3(0, offsetY, 0);
                UILabel label = detailAttributeObj.GetComponent<UILabel>();
                offsetY -= (Math.Abs(label.drawingDimensions.y - label.drawingDimensions.w) + LineHeight);
            }
            // 防御力
            if (seniorAttributeObj != null)
            {
                seniorAttributeObj.GetComponent<UILabel>().text = string.Format(LanguageTools.GetText(4031), hero.Defense.ToString());
                seniorAttributeObj.transform.localPosition = new Vector3(0, offsetY, 0);
                UILabel label = seniorAttributeObj.GetComponent<UILabel>();
                offsetY -= (Math.Abs(label.drawingDimensions.y - label.drawingDimensions.w) + LineHeight);
            }
            if (speedAttributeObj != null)
            {
                speedAttributeObj.GetComponent<UILabel>().text = string.Format(LanguageTools.GetText(4032), hero.Speed.ToString());
                speedAttributeObj.transform.localPosition = new Vector3(0, offsetY, 0);
                UILabel label = speedAttributeObj.GetComponent<UILabel>();
                offsetY -= (Math.Abs(label.drawingDimensions.y - label.drawingDimensions.w) + LineHeight);
            }


            //基础属性
            StringBuilder sb = new StringBuilder();
            sb.AppendLine(string.Format(LanguageTools.GetText(4048), hero.Power.ToString("f0") + RichTextColorData.GetColoredRichText( Math.Round(hero.addPowerValue, 0) == 0 ? string.Empty : " +" + hero.addPowerValue.ToString("f0"), RichTextColorData.add)));
            sb.AppendLine(string.Format(LanguageTools.GetText(4050), hero.Agility.ToString("f0") + RichTextColorData.GetColoredRichText(Math.Round(hero.addAgilityValue, 0) == 0 ? string.Empty : " +" + hero.addAgilityValue.ToString("f0"), RichTextColorData.add)));
            sb.AppendLine(string.Format(LanguageTools.GetText(4049), hero.Intellect.ToString("f0") + RichTextColorData.GetColoredRichText(Math.Round(hero.addIntellectValue, 0) == 0 ? string.Empty : " +" + hero.addIntellectValue.ToString("f0"), RichTextColorData.add)));
            sb.AppendLine(string.Format(LanguageTools.GetText(4033), hero.outAttack.ToString("f0") + RichTextColorData.GetColoredRichText(Math.Round(hero.addOutAttackVal, 0) == 0 ? string.Empty : " +" + hero.addOutAttackVal.ToString("f0"), RichTextColorData.add)));
            sb.AppendLine(string.Format(LanguageTools.GetText(4034), hero.magicAttack.ToString("f0") + RichTextColorData.GetColoredRichText(Math.Round(hero.addMagicAttackVal, 0) == 0 ? string.Empty : " +" + hero.addMagicAttackVal.ToString("f0"), RichTextColorData.add)));
            sb.AppendLine(string.Format(LanguageTools.GetText(4035), hero.defense.ToString("f0") + RichTextColorData.GetColoredRichText(Math.Round(hero.addDefense, 0) == 0 ? string.Empty : " +" + hero.addDefense.ToString("f0"), RichTextColorData.add)));
            // The speed bonus text is chosen by the sign of the rounded value. A bonus of 2.6
            // rounds to 3 and gives " +3", -3.2 rounds to -3 and gives " -3", and 0.4 rounds to 0
            // and gives no text.
            double speedAdd = Math.Round(hero.addSpeedValue, 0);
            string speedAddText = string.Empty;
            if (speedAdd > 0)
                speedAddText = " +" + hero.addSpeedValue.ToString("f0");
            else if (speedAdd < 0)
                speedAddText = " " + hero.addSpeedValue.ToString("f0");
            else
                speedAddText = string.Empty;
            // The sign-aware text is still colored with RichTextColorData.add, so a negative speed
            // bonus uses the same color as a positive one.
            sb.AppendLine(string.Format(LanguageTools.GetText(4036), hero.speed.ToString("f0") + RichTextColorData.GetColoredRichText(speedAddText, RichTextColorData.add)));
            sb.AppendLine(string.Format(LanguageTools.GetText(4037), hero.dodge.ToString("f0") + RichTextColorData.GetColoredRichText(Math.Round(hero.addDodge, 0) == 0 ? string.Empty : " +" + hero.addDodge.ToString("f0"), RichTextColorData.add)));
            sb.AppendLine(string.Format(LanguageTools.GetText(4038), hero.Hit.ToString("f0") + RichTextColorData.GetColoredRichText(Math.Round(hero.addHit, 0) == 0 ? string.Empty : " +" + hero.addHit.ToString("f0"), RichTextColorData.add)));
            if (hero.critPercent >= 0.5f || hero.addCriticalPercent >= 0.5f)
                sb.AppendLine(string.Format(LanguageTools.GetText(4039), hero.critPercent.ToString("f0") + RichTextColorData.GetColoredRichText(Math.Round(hero.addCriticalPercent, 0) == 0 ? string.Empty : " +" + hero.addCriticalPercent.ToString("f0"), RichTextColorData.add)));
            if (hero.criticalHarmPercent >= 0.5f || hero.addCriticalHarmPercent >= 0.5f)
                sb.AppendLine(string.Format(LanguageTools.GetText(4040), hero.criticalHarmPercent.ToString("f0") + RichTextColorData.GetColoredRichText(Math.Round(hero.addCriticalHarmPercent, 0) == 0 ? string.Empty : " +" + hero.addCriticalHarmPercent.ToString("f0"), RichTextColorData.add)));
            if (hero.criticalAbsorbPercent >= 0.5f || hero.addCriticalAbsorbPercent >= 0.5f)
                sb.AppendLine(string.Format(LanguageTools.GetText(4041), hero.criticalAbsorbPercent.ToString("f0") + RichTextColorData.GetColoredRichText(Math.Round(hero.addCriticalAbsorbPercent, 0) == 0 ? string.Empty : " +" + hero.addCriticalAbsorbPercent.ToString("f0"), RichTextColorData.add)));
            if (hero.parryPercent >= 0.5f || hero.addParryPercent >= 0.5f)
                sb.AppendLine(string.Format(LanguageTools.GetText(4042), hero.parryPercent.ToString("f0") + RichTextColorData.GetColoredRichText(hero.addParryPercent == 0 ? string.Empty : " +" + hero.addParryPercent.ToString("f0"), RichTextColorData.add)));
            if (hero.addParryHarmPercent >= 0.5f || hero.parryHarmPercent >= 0.5f)
                sb.AppendLine(string.Format(LanguageTools.GetText(4043), hero.parryHarmPercent.ToString("f0") + RichTextColorData.GetColoredRichText(hero.addParryHarmPercent == 0 ? string.Empty : " +" + hero.addParryHarmPercent.ToString("f0"), RichTextColorData.add)));
            
            if (hero.parryAbsorbPercent >= 0.5f || hero.addParryAbsorbPercent >= 0.5f)
                sb.AppendLine(string.Format(LanguageTools.GetText(4044), hero.parryAbsorbPercent.ToString("f0") + RichTextColorData.GetColoredRichText(hero.addParryAbsorbPercent == 0 ? string.Empty : " +" + hero.addParryAbsorbPercent.ToString("f0"), RichTextColorData.add)));
            if (hero.shieldPercent >= 0.5f || hero.addshieldPercent >= 0.5f)
                sb.AppendLine(string.Format(LanguageTools.GetText(4045), hero.shieldPercent.ToString("f0") + RichTextColorData.GetColoredRichText(hero.addshieldPercent == 0 ? string.Empty : " +" + hero.addshieldPercent.ToString("f0"), RichTextColorData.add)));
            if (hero.shieldAbsorbPercent >= 0.5f || hero.addshieldAbsorbPercent >= 0.5f)
                sb.AppendLine(string.Format(LanguageTools.GetText(4046), hero.shieldAbsorbPercent.ToString("f0") + RichTextColorData.GetColoredRichText(hero.addshieldAbsorbPercent == 0 ? string.Empty : " +" + hero.addshieldAbsorbPercent.ToString("f0"), RichTextColorData.add)));
            if (hero.slayHatredPercent >= 0.5f || hero.addslayHatredPercent >= 0.5f)
                sb.AppendLine(string.Format(LanguageTools.GetText(4047), hero.slayHatredPercent.ToString("f0") + RichTextColorData.GetColoredRichText(hero.addslayHatredPercent == 0 ? string.Empty : " +" + hero.addslayHatredPercent.ToString("f0"), RichTextColorData.add)));
            

            // The offset reached here matches the one in _Refresh for the same hero and assigned
            // objects, so both paths place the stat block at the same y.
            kLabel.GetComponent<UILabel>().text = sb.ToString();
            kLabel.transform.localPosition = new Vector3(0, offsetY, 0);

        }
    }
}
