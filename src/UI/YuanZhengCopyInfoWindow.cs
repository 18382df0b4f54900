/*
 * Shows one expedition stage: Init stores the index, and each enable calls Refresh to read that
 * stage from StaticData.g_ExpeditionInfo. Start opens hero selection with the index and hides the
 * window.
 */
using System.Collections.Generic;
using Com.Cyvenex.H1.Blo;
using UnityEngine;

namespace UI
{
	public class YuanZhengCopyInfoWindow : MonoBehaviour
	{
		public UISprite m_HeadBg;
		public UILabel m_HeadDesTxt;
		public UILabel m_ExpeditionTxt;
		public UILabel m_CopyNumTxt;
		public List<GameObject> m_EnemyList;

		public GameObject m_PassaCopyButton;
		public GameObject m_FightCopyButton;

		public GameObject m_FightTimeTxt;

		/// <summary>
		/// -1 means no stage is chosen yet; Init must run before the window is enabled for OnEnable
		/// to call Refresh.
		/// </summary>
		private int m_CopyIndex = -1;
		void Start()
		{
			this.m_FightCopyButton.GetComponent<UILabel>().text = LanguageTools.GetText(4262);
		}
		void Update()
		{
		}

		void OnEnable()
		{
			if (this.m_CopyIndex != -1)
			{
				Refresh();
			}
		}

		public void Init(int copyIndex)
		{
			this.m_CopyIndex = copyIndex;
		}


		public void Refresh()
		{
			ExpeditionCopyInfo copyInfo = StaticData.g_ExpeditionInfo.g_CopyInfo[m_CopyIndex];
			m_HeadBg.spriteName = DictPlayerInfoBlo.GetHeadPhotoResourceNameByHPId(copyInfo.m_HeadPhotoID);
			m_HeadDesTxt.text = copyInfo.m_HeadDes.ToString();
			m_ExpeditionTxt.text = copyInfo.m_ExpeditionDes;
			// Shows the index over a fixed 15, e.g. index 4 gives "4/15".
			m_CopyNumTxt.text = string.Format("{0}/15" , this.m_CopyIndex);

			int index = 0;
			// Enemy slots are filled in dictionary order and the remaining slots are hidden, so
			// m_EnemyList needs at least as many entries as there are enemies.
			foreach (KeyValuePair<int, ExpeditionEnemyHeroInfo> one in copyInfo.m_EnemyHeroDic)
			{
				this.m_EnemyList[index].SetActive(true);
				this.m_EnemyList[index].GetComponent<YuanZhengHeroHeadIcon>().InitYuanZhengHeadIcon(one.Value);
				index++;
			}

			for (; index < this.m_EnemyList.Count; index++)
			{
				this.m_EnemyList[index].SetActive(false);
			}

			if (copyInfo.m_IsPass)
			{
				m_PassaCopyButton.SetActive(false);
			}
			else
			{
				m_PassaCopyButton.SetActive(true);
			}
			m_FightTimeTxt.GetComponent<UILabel>().text = copyInfo.m_CureTimeDes;
		}

		public void OnCloseBtnClick()
		{
			this.gameObject.SetActive(false);
		}

		public void OnStartBtnClick()
		{
			PageManager.GetInstance().OpenPage("YuanZhengSelectHero", "copynum=" + this.m_CopyIndex.ToString());
			this.gameObject.SetActive(false);
		}
	}
}
