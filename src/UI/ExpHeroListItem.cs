/*
 * Represents one hero in an experience-potion list. AddExpValue adds experience, rolls the
 * overflow into pending levels up to the hero's maxLevel and sets the RichSmoothBar target; the
 * bar's UpUnit callback, LevelUp, plays the level-up effects and updates the head icon's level.
 * Init calls InitExp, which must run before AddExpValue so that _exp and _levelUpExp match the
 * hero. Each drink bumps a counter label, which Update hides after _heroHideTime seconds with no
 * new drink.
 */
using Com.Cyvenex.H1.Blo;
using Com.Cyvenex.H1.DbModel;
using LitJson;
using UI;
using UnityEngine;

namespace UI
{
	public class ExpHeroListItem : HeroListItem
	{
		private void Update()
		{
			this.UpdateHideTimer();
		}

		private void UpdateHideTimer()
		{
			// The timer restarts only in ShowCount, so the counter stays visible while drinks keep
			// coming.
			this._hideTimer += Time.deltaTime;
			if (this._hideTimer > this._heroHideTime)
			{
				this.HideCount();
			}
		}

		private void HideCount()
		{
			if (this._lableCount.activeSelf)
			{
				this._lableCount.SetActive(false);
			}
			this._spriteAddExp.SetActive(false);
		}

		private void ShowCount()
		{
			this._hideTimer = 0f;
			if (!this._lableCount.activeSelf)
			{
				this._lableCount.SetActive(true);
			}
			this._spriteAddExp.SetActive(true);
		}

		private void OnDrag(Vector2 v)
		{
			if (Mathf.Abs(v.y) > 5f)
			{
				this._ExpPillPanelReference.IDTime = 0f;
			}
		}

		/// <summary>
		/// Returns true below maxLevel. At maxLevel it returns true only while _exp is short of
		/// _levelUpExp; otherwise it plays the lock effect and returns false.
		/// </summary>
		public bool HeroCanDrinkExpWater()
		{
			if (this._addLevelNumber + this._heroOriginalLevel < this._heroInstance.maxLevel)
			{
				return true;
			}
			if (this._addLevelNumber + this._heroOriginalLevel == this._heroInstance.maxLevel)
			{
				if (this._exp >= this._levelUpExp)
				{
					this.LevelLimit();
					return false;
				}
				return true;
			}
			return false;
		}

		private void LevelLimit()
		{
			this._spriteLock.SetActive(true);
			TweenAlpha component = this._spriteLock.GetComponent<TweenAlpha>();
			component.ResetToBeginning();
			component.PlayForward();
			this._lableLevelLimit.gameObject.SetActive(true);
		}

		public void HideMaxLvlEffect()
		{
			this._spriteLock.SetActive(false);
		}

		private void DrinkExpWater()
		{
			this._lableCount.GetComponent<UILabel>().text = (++this._reduceExpValue).ToString();
			this.ShowCount();
		}

		private void LevelUp(int num)
		{
			this._spriteLvlUp.SetActive(true);
			this._spriteArrow.SetActive(true);
			TweenAlpha component = this._spriteLvlUp.GetComponent<TweenAlpha>();
			component.ResetToBeginning();
			component.PlayForward();
			TweenAlpha component2 = this._spriteArrow.GetComponent<TweenAlpha>();
			component2.ResetToBeginning();
			component2.PlayForward();
			TweenPosition component3 = this._spriteArrow.GetComponent<TweenPosition>();
			component3.ResetToBeginning();
			component3.PlayForward();
			this._addLevel += num;
			// The level shown is capped at levelLimit.
			this.headIcon.SetLevel(Mathf.Min(this._heroOriginalLevel + this._addLevel, this._heroInstance.levelLimit));
			if (this._heroOriginalLevel + this._addLevel == this._heroInstance.maxLevel && this._exp == this._levelUpExp)
			{
				this._lableLevelLimit.SetActive(true);
				this._expSlider.Init((float)((int)this._expSlider.gageValue), 0f, new RichSmoothBar.UpUnit(this.LevelUp));
			}
			// On reaching maxLevel, the slider is re-initialised at the whole part of its current
			// gauge value.
			if (this._heroOriginalLevel + this._addLevel == this._heroInstance.maxLevel)
			{
				this._expSlider.Init((float)((int)this._expSlider.gageValue), 0f, new RichSmoothBar.UpUnit(this.LevelUp));
			}
		}

		public void HideLevelUpEffect()
		{
			this._spriteLvlUp.SetActive(false);
			this._spriteArrow.SetActive(false);
		}

		public override void Init(int type, UIHero hero)
		{
			this._heroInstance = hero;
			this._heroOriginalLevel = hero.level;
			this.headIcon.Init(hero, true, true, false);
			base.nameFrame.Init(hero.name, hero.quality);
			this.InitExp();
		}

		/// <summary>
		/// Example: _exp 80, _levelUpExp 100, num 50 gives 130, so one level is carried over with
		/// 30 left. If the next level needs 120, the target is 30/120+1-0.004 ≈ 1.246. At the cap
		/// the loop pins the remainder to _levelUpExp, so the bar shows a full last level.
		/// </summary>
		public void AddExpValue(int num)
		{
			this._addExpValue += num;
			int num2 = this._exp + num;
			this.DrinkExpWater();
			while (num2 >= this._levelUpExp)
			{
				num2 -= this._levelUpExp;
				if (this._addLevelNumber + this._heroOriginalLevel >= this._heroInstance.maxLevel)
				{
					this._addLevelNumber = this._heroInstance.maxLevel - this._heroOriginalLevel;
					num2 = this._levelUpExp;
					break;
				}
				this._addLevelNumber++;
				this._levelUpExp = UIHero.GetLevelUpExp(this._heroOriginalLevel + this._addLevelNumber);
			}
			float num3 = 0f;
			if (this._levelUpExp != 0)
			{
				num3 = (float)num2 / (float)this._levelUpExp + (float)this._addLevelNumber;
				this._exp = num2;
				num3 -= 0.004f;
			}
			else if (this._addLevelNumber + this._heroOriginalLevel >= this._heroInstance.maxLevel)
			{
				num3 = (float)((int)this._expSlider.gageValue) - 0.004f;
				this._exp = 0;
				this.LevelUp(this._heroInstance.levelLimit - this._addLevel - this._heroOriginalLevel);
			}
			this._expSlider.targetValue = num3;
		}

		/// <summary>
		/// The starting fill is exp / levelUpExp, capped at 0.9999 so the bar never starts on a
		/// whole unit; when maxExp is 0 it starts at 0.9999. A hero already at maxLevel with full
		/// exp starts at 0.999 with the level-limit label shown.
		/// </summary>
		public void InitExp()
		{
			this._addLevelNumber = 0;
			this._exp = this._heroInstance.Exp;
			this._levelUpExp = UIHero.GetLevelUpExp(this._heroInstance.level);
			float num = 1f;
			if (this._heroInstance.maxExp != 0)
			{
				num = (float)this._exp / (float)this._levelUpExp;
			}
			num = Mathf.Min(num, 0.9999f);
			if (this._heroOriginalLevel == this._heroInstance.maxLevel && this._exp == this._levelUpExp)
			{
				this._expSlider.Init(0.999f, 0f, new RichSmoothBar.UpUnit(this.LevelUp));
				this._lableLevelLimit.SetActive(true);
			}
			else
			{
				this._expSlider.Init(num, 0f, new RichSmoothBar.UpUnit(this.LevelUp));
				this._lableLevelLimit.SetActive(false);
			}
		}

		/// <summary>
		/// These empty overrides replace the HeroListItem click and press handling for this item.
		/// </summary>
		protected override void OnClick()
		{
		}

		protected override void OnPress(bool isDown)
		{
		}

		public ExpHeroListItem.TipType TypeTip;

		public UIHero _heroInstance;

		public GameObject _spriteLvlUp;

		public float _levelUpTime;

		public float _waitForLevelUpSeconds = 1f;

		public GameObject _spriteArrow;

		/// <summary>
		/// Number of drinks so far, shown in the counter label.
		/// </summary>
		public int _reduceExpValue;

		private float _hideTimer;

		public GameObject _lableCount;

		public float _heroHideTime = 5f;

		public int _heroOriginalLevel;

		public int _addExpValue;

		/// <summary>
		/// Levels already computed by AddExpValue, while _addLevel counts levels applied through
		/// the LevelUp callback.
		/// </summary>
		public int _addLevelNumber;

		public bool islevelouling;

		public bool isStartDrink;

		private int _addLevel;

		public GameObject _spriteAddExp;

		public GameObject _spriteLock;

		public GameObject _lableLevelLimit;

		public RichSmoothBar _expSlider;

		public ExpPillPanel _ExpPillPanelReference;

		public int _maxLevel;

		/// <summary>
		/// _exp is experience within the current pending level, and _levelUpExp is what that level
		/// needs.
		/// </summary>
		public int _exp;

		public int _levelUpExp;

		public enum TipType
		{
			LEVEL_UP,
			LEVEL_FULL
		}
	}
}
