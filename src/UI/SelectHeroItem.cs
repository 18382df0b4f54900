/*
 * Grid item for a UIHero that toggles its own selection through SelectHeroCtrl. Init records the
 * hero and mSelectOrNo, then sets the selection mask, icon, stars, power and name, and marks
 * team-leader heroes. On click, an item with mSelectOrNo false selects or unselects itself and
 * reverts if SelectHero returns false. An item with mSelectOrNo true just asks the controller to
 * unselect the hero.
 */
using System;
using UnityEngine;


namespace UI
{
	public partial class SelectHeroItem : TemplateIcon
	{
		public UILabel m_Power;
		public GameObject m_TopSelectMask;
		protected bool mIsSelect;
		public UIGrid m_Stars;
		public GameObject m_Star;
		
		public GameObject m_NameRoot;
		public UILabel m_Name;
		public UIHero mHero;
		private SelectHeroCtrl mSelectHeroCtrl;
		protected bool mSelectOrNo;
		public GameObject m_BackGround;
		public bool mIsEmploy;
		
		public SelectHeroItem ()
		{
			
		}

		public bool IsSelect {
			get {
				return mIsSelect;
			}
		}
		
		public virtual void Init (UIHero hero, bool isSelect, SelectHeroCtrl ctrl, bool selectOrNo)
		{
			mHero = hero;
			mSelectOrNo = selectOrNo;
			mSelectHeroCtrl = ctrl;
			Select (isSelect);
			Init (mHero.mRaceType, mHero.m_icon);
			SetStar (mHero.mStar);
			m_Power.text = hero.m_config.ToString ();
			
			SetName (selectOrNo, hero);
			m_BackGround.SetActive (hero.mIsTeamLeader);
			// mIsEmploy mirrors mIsTeamLeader here rather than any employ data.
			mIsEmploy = hero.mIsTeamLeader;
		}
		
		protected void SetName(bool select, UIHero hero)
		{
			// When select is true the name root is hidden, so the label text is left unchanged.
			if (select) {
				m_NameRoot.SetActive(false);
			} else {
				m_NameRoot.SetActive(true);
				m_Name.text = hero.m_name;
			}
		}
		protected void SetStar (int star)
		{
			// Unlike SelectheroItemBase.SetStar there is no cap, so star 6 adds 5 clones.
			for (int i = 1; i < star; ++i) {
				GameObject obj = UnityEngine.Object.Instantiate (m_Star) as GameObject;
				obj.transform.parent = m_Stars.transform;
				obj.transform.localScale = m_Star.transform.localScale;
			}
			m_Stars.repositionNow = true;
		}
		
		public virtual void Select (bool value)
		{
			mIsSelect = value;
			m_TopSelectMask.SetActive (value);
		}
		
		public bool HeroIs (PositionType type)
		{
			if (mHero.m_Postion == type) {
				return true;
			}
			return false;
		}
		
		void OnClick ()
		{
			bool isValid = true;
			if (isValid  && !mSelectOrNo) {
				if (mIsSelect) {
					Select(false);
					mSelectHeroCtrl.UnSelectHero(mHero);
				}else{
					// The mask is set before asking the controller so that a refusal can undo it.
					Select(true);
					if(mSelectHeroCtrl.SelectHero(mHero) == false){
						Select(false);
					}
				}
			} else if (isValid && mSelectOrNo) {
				Debug.Log(mSelectHeroCtrl);
				mSelectHeroCtrl.UnSelectHero(mHero);
			}
		}
	}
}
