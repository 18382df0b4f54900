using System.Collections.Generic;
using Com.Cyvenex.H1.Communication;
using NetWork.Layer;
using UnityEngine;

namespace UI
{
	/// <summary>
	/// The hero list's exp-pill window: a row per owned hero. Holding a row feeds its hero one of the player's exp pills at
	/// once and one more each interval held (a drag across the rows restarts the wait); letting go sends the pills fed
	/// (10024) and the reply's level and exp become the hero's.
	/// </summary>
	public class ExpPillPanel : MonoBehaviour
	{
		public float IDTime;

		public float interval = 0.3f;

		public UIGrid grid;

		public GameObject itemTemplate;

		private List<GameObject> rows = new List<GameObject>();

		private ExpHeroListItem pressed;

		private UIEquipment pill;

		void OnEnable()
		{
			foreach (GameObject row in rows)
			{
				Destroy(row);
			}
			rows.Clear();
			itemTemplate.SetActive(false);
			foreach (UIHero hero in UIHero.GetAllHeroData())
			{
				if (!hero.isGetTo)
				{
					continue;
				}
				GameObject row = NGUITools.AddChild(grid.gameObject, itemTemplate);
				row.name = hero.HeroId.ToString();
				row.GetComponent<ExpHeroListItem>().Init(0, hero);
				UIEventListener.Get(row).onPress = OnRowPress;
				row.SetActive(true);
				rows.Add(row);
			}
			grid.repositionNow = true;
		}

		void Update()
		{
			if (pressed == null)
			{
				return;
			}
			IDTime += Time.deltaTime;
			if (IDTime >= interval)
			{
				IDTime = 0f;
				Feed(pressed);
			}
		}

		private void OnRowPress(GameObject go, bool isDown)
		{
			ExpHeroListItem row = go.GetComponent<ExpHeroListItem>();
			if (isDown)
			{
				// The pills fed are the first kind the player holds.
				pill = null;
				foreach (UIEquipment goods in StaticData.EquipList)
				{
					if (goods.Type == EquipmentType.EXP_WATER && goods.Count > 0)
					{
						pill = goods;
						break;
					}
				}
				pressed = row;
				IDTime = 0f;
				Feed(row);
				return;
			}
			pressed = null;
			if (row._reduceExpValue > 0)
			{
				Send(row);
			}
		}

		private void Feed(ExpHeroListItem row)
		{
			if (pill == null || pill.Count <= row._reduceExpValue || !row.HeroCanDrinkExpWater())
			{
				return;
			}
			row.AddExpValue(pill.ExpValue);
		}

		private void Send(ExpHeroListItem row)
		{
			UIHero hero = row._heroInstance;
			UIEquipment fed = pill;
			CSAddExpToHero request = new CSAddExpToHero();
			request.heroId = hero.HeroId;
			request.goodsId = fed.EquipId;
			request.goodsNum = row._reduceExpValue;
			row._reduceExpValue = 0;
			row._addExpValue = 0;
			NetManager.Instance.SendHttp(10024, request, delegate(Packet packet, bool success)
			{
				if (success)
				{
					InstPlayerHero reply = ((SCAddExpToHero)packet.csb).hero;
					fed.AddCount(-request.goodsNum);
					hero.SetHeroLevelAndExp(reply.LevelId, reply.Exp);
				}
				else
				{
					row.Init(0, hero);
				}
			}, true);
		}
	}
}
