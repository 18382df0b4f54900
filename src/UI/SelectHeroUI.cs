/*
 * Runs a hero selection screen. Pick-list items are built from gry into ࠈ, and team items are
 * placed under grv into ࠋ. Up to five team items are laid out on teamSlotPositions, ordered by
 * grd.jzd. Adding or deleting a team hero re-sorts and tweens the team, rewrites grx with the
 * summed score, refills the caller's id list in team order, then shows or hides a guide pointer
 * according to StaticData.chj.ࠁ.cqi. HideEmployButton and ShowEmployButton swap grw between four
 * toggles and the full five, with employButtonShown keeping each swap from running twice in a row.
 */
using System ;
using System.Collections ;
using System.Collections.Generic;
using UnityEngine;

namespace UI
{
	/// <summary>
	/// 选英雄界面
	/// </summary>
	public partial class SelectHeroUI : MonoBehaviour 
	{
		
		#region 属性
		
		public SelectHeroCtrl gru;
		public SimpleGrid ࡔ;
		public SimpleGrid ࢡ;
		public GameObject grv;
		public GameObject[] grw;
		public UILabel grx;
		public GameObject gry;
		public GameObject grz;
		public GameObject ࡣ;
		public UIScrollBar gsa;
		public GameObject gsb;
		public GameObject ࢵ;
		public GameObject ࢮ;
		/// <summary>
		/// Filled by HideEmployButton with all five toggles, so that ShowEmployButton can put grw
		/// back.
		/// </summary>
		GameObject[] fullToggles;
		public EmployPerfab ࡻ;
		/// <summary>
		/// Holds every item made by InstItem; SortListGoAfterAdd orders it with CompHero.
		/// </summary>
		public List<GameObject> ࠈ = new List<GameObject>();
		//准备上场英雄列表
		public List<GameObject> ࣁ = new List<GameObject>();
		//已上场英雄列表
		public List<GameObject> ࠋ = new List<GameObject>();
		//当前默认布阵位置
		Vector3[] teamSlotPositions = new Vector3[]{
			new Vector3(300,14),
			new Vector3(150,14),
			new Vector3(0,14),
			new Vector3(-150,14),
			new Vector3(-300,14)
			,
		};
		/// <summary>
		/// Starts true, so ShowEmployButton does nothing until HideEmployButton has run once.
		/// </summary>
		bool employButtonShown = true;
		
		#endregion
		
		#region 方法
		/// <summary>
		/// 清除所有列表项
		/// </summary>
		public void CleanAllItem()
		{
			ࡔ.ࢴ.Clear();
			// Walks backwards so that each removal leaves the items still to visit in place.
			for (int i = ࠋ.Count - 1; i >= 0; i--)
			{
				GameObject go = ࠋ[i] ;
				ࠋ.Remove(go) ;
				GameObject.Destroy(go);
			}
			
			for (int i = ࠈ.Count - 1; i >= 0; i--)
			{
				GameObject go = ࠈ[i] ;
				ࠈ.Remove(go) ;
				GameObject.Destroy(go);
			}
		}
		
		/// <summary>
		/// 添加指定列表项
		/// </summary>
		public void AddHero(UIHero data , bool isTypeTeam)
		{
			//实例化列表对象
			GameObject go = InstItem(gry);
			//获取脚本 并初始化
			go.GetComponent<SelectHeroItem>().Init(data, isTypeTeam, gru, false);
			//如果是喽啰
			if(isTypeTeam)
			{
				// The second copy goes into ࠋ through InstTeamItem and is initialised with the
				// last flag true; it stays off-screen until Reposition moves it into a slot.
				GameObject go11 = InstTeamItem(gry);
				go11.GetComponent<SelectHeroItem>().Init(data, false, gru, true);
			}
		}
		
		/// <summary>
		/// 添加指定列表项
		/// </summary>
		public void AddHero(UIHero data)
		{
			// Adds only the team copy, parked at x=10000 like every InstTeamItem result.
			GameObject go11 = InstTeamItem(gry);
			go11.GetComponent<SelectHeroItem>().Init(data, false, gru, true);
		}
		
		/// <summary>
		/// 实例化物体
		/// </summary>
		protected GameObject InstItem(GameObject prefab)
		{
			//实例化物体
			GameObject item = Instantiate(prefab) as GameObject;
			//添加到集合
			ࠈ.Add(item);
			// Items in the pick list are created with their collider switched on, so clicks on
			// them are caught.
			BoxCollider col = item.GetComponent<BoxCollider>();
			if(col != null)
			{
				col.enabled = true;
			}
			
			//设置其缩放值
			item.transform.localScale = Vector3.one;
			return item;
		}
		
		/// <summary>
		/// Makes an active item from grz under grv at its local origin and initialises it with
		/// data. It is added to no list here, so the caller must keep and destroy it.
		/// </summary>
		public GameObject GetEmployInst(UIEmploy data)
		{
			//实例化物体
			GameObject item = Instantiate(grz) as GameObject;
			
			item.SetActive(true);
			item.transform.parent = grv.transform;
			//设置其缩放值
			item.transform.localScale = Vector3.one;
			item.transform.localPosition = Vector3.zero;
			//获取组件
			EmployPerfab emp = item.GetComponent<EmployPerfab>();
			emp.Init(data);
			return item;
		}
		
		/// <summary>
		/// Parenting comes first so the localPosition below is measured in grv's space; x=10000
		/// parks the item out of view until a slot is given.
		/// </summary>
		public GameObject InstTeamItem(GameObject prefab)
		{
			//实例化物体
			GameObject item = Instantiate(prefab) as GameObject;
			item.transform.parent = grv.transform;
			//设置其缩放值
			item.transform.localScale = Vector3.one;
			item.transform.localPosition = new Vector3(10000,0,0);
			ࠋ.Add(item);
			return item;
		}
		
		/// <summary>
		/// 排序
		/// </summary>
		public void SortListGoAfterAdd()
		{
			// Only reorders ࠈ; nothing moves on screen until a reposition.
			ࠈ.Sort(CompHero);
		}
		
		public void Reposition()
		{
			ࡔ.Reposition();
			
			ࠋ.Sort(CompHeroTeam);
			
			// Only the first five team items get slots: index 0 goes to x=300 and index 4 to
			// x=-300, in steps of 150. A sixth item keeps its current position.
			for (int i = 0; i < ࠋ.Count && i < 5; i++)
			{
				ࠋ[i].transform.localPosition = teamSlotPositions[i];
			}
			
			gsa.ill = 0;
		}
		
		/// <summary>
		/// Does the same steps as Reposition across frames. Each yield return 1 makes Unity resume
		/// the coroutine on the next frame, so the grid lays out first, then the team slots, then
		/// ill is reset.
		/// </summary>
		IEnumerator RepositionIE()
		{
			ࡔ.Reposition();
			
			yield return 1;
			
			ࠋ.Sort(CompHeroTeam);
			
			for (int i = 0; i < ࠋ.Count && i < 5; i++)
			{
				ࠋ[i].transform.localPosition = teamSlotPositions[i];
			}
			
			yield return 1;
			
			gsa.ill = 0;
		}
		
		public void ShowToggle(int  index)
		{
			// Activates only grw[index]. An index out of range hides all of them: after
			// HideEmployButton, index 4 hides all four and leaves the fifth toggle as it was.
			for (int i = 0; i < grw.Length; i++)
			{
				if(i == index)
					grw[i].gameObject.SetActive(true);
				else
					grw[i].gameObject.SetActive(false);
			}
		}
		
		public void ShowEmployButton()
		{
			if(employButtonShown == false)
			{
				gsb.SetActive(true);
				ࢵ.SetActive(true);
				
				if(fullToggles != null)
				{
					grw = fullToggles;
				}
				
				employButtonShown = true;
			}
		}
		
		public void HideEmployButton()
		{
			if(employButtonShown == true)
			{
				gsb.SetActive(false);
				ࢵ.SetActive(false);
				
				// Expects grw to hold exactly five toggles: all five are kept in fullToggles and
				// the first four become the active set.
				GameObject[] t_list = new GameObject[4];
				fullToggles = new GameObject[5];
				if(grw.Length == 5)
				{
					for (int i = 0; i < grw.Length; i++)
					{
						fullToggles[i] = grw[i];
					}
					
					for (int i = 0; i < 4; i++)
					{
						t_list[i] = grw[i];
					}
				}
				
				grw = t_list;
				
				employButtonShown = false;
			}
		}
		
		public void AddHero(UIHero data, List<int> t_cHeros)
		{
			//实例化列表对象
			GameObject go = TeamAddHeroItem(gry,data.jza, data.ࡗ);
			go.GetComponent<SelectHeroItem>().Init(data, false, gru, true);
			
			HeroReposAndAnim();
			UpdateTeamList(t_cHeros);
			// Guide step: with a team of 3 and 7 pick items, it points at the first pick item
			// whose ࠅ is false and shows text 1210. With 5 on the team, it points at the fixed
			// spot (460,-260) with text 1211.
			if(StaticData.chj.ࠁ.cqi[0] == false)
			{
				if(ࠋ.Count < 5 && ࠋ.Count < ࠈ.Count)
				{
					//通过已出战英雄顺序找到预备英雄是否存在
					Vector3 pos = Vector3.zero;
					foreach (GameObject item in ࠈ)
					{
						if(item.GetComponent<SelectHeroItem>().ࠅ == false)
						{
							Transform pt = item.transform.parent;
							// Setting Transform.parent keeps the world position, so the
							// localPosition read under GuideManager.ࡼ.ࡡ is the item's place in
							// that space. The old parent is restored at once.
							item.transform.parent = GuideManager.ࡼ.ࡡ.transform;
							pos = item.transform.localPosition;
							item.transform.parent = pt;
							break ;
						}
					}
					GuideManager.ࡼ.ShowGuide(pos, LanguageTools.GetText(1210), new Vector3(-450, -167, 0));
				}
				else
				{
					GuideManager.ࡼ.ShowGuide(new Vector3(460, -260, 0), LanguageTools.GetText(1211), new Vector3(-450, -167, 0));
				}
			}
			else if(StaticData.chj.ࠁ.cqi[4] == false && StaticData.chj.ࠁ.cqi[0] == true)
			{
				if(ࠋ.Count < 5 && ࠋ.Count < ࠈ.Count)
				{
					//通过已出战英雄顺序找到预备英雄是否存在
					Vector3 pos =Vector3.zero;
					bool test = false;
					foreach (GameObject item in ࠈ)
					{
						if(item.GetComponent<SelectHeroItem>().ࠅ == false)
						{
							Transform pt = item.transform.parent;
							item.transform.parent = GuideManager.ࡼ.ࡡ.transform;
							pos = item.transform.localPosition;
							item.transform.parent = pt;
							test = true;
							break ;
						}
					}
					
					if(test)
					{
						GuideManager.ࡼ.ShowGuide(pos, LanguageTools.GetText(1218), new Vector3(-450, -167, 0));
						GuideManager.ࡼ.gxm = true;
					}
					else
					{
						GuideManager.ࡼ.HideGuide();
					}
				}
				else
				{
					GuideManager.ࡼ.HideGuide();
				}
			}
			else
			{
				GuideManager.ࡼ.HideGuide();
			}
		}
		
		protected GameObject TeamAddHeroItem(GameObject prefab, int zid, long lz)
		{
			//实例化物体
			GameObject item = Instantiate(prefab) as GameObject;
			// Start position is zero, then the matching pick item's world position. If lz differs
			// from StaticData.chj.ࢆ, an ࣁ entry whose ࡃ and fok both match takes priority.
			item.transform.position = Vector3.zero;
			//找寻排序预备列表
			foreach (GameObject obj_temp1 in ࠈ)
			{
				if(obj_temp1.GetComponent<SelectHeroItem>().grd.jza == zid)
				{
					item.transform.position = obj_temp1.transform.position;
					break ;
				}
			}
			//找寻排序
			if(lz != StaticData.chj.ࢆ)
			{
				foreach (GameObject obj_temp2 in ࣁ)
				{
					if(obj_temp2.GetComponent<EmployPerfab>().ࡃ == zid && obj_temp2.GetComponent<EmployPerfab>().fok ==lz)
					{
						item.transform.position = obj_temp2.transform.position;
						break ;
					}
				}
			}
			
			// Assigning the parent keeps the world position found above; only the scale is reset
			// afterwards.
			item.transform.parent = grv.transform;
			//设置其缩放值
			item.transform.localScale = Vector3.one;
			
			ࠋ.Add(item);
			return item;
		}
		
		public void DeleteHero(int zid, List<int> t_cHeros)
		{
			//找到最先出战的英雄
			foreach (GameObject item in ࠈ)
			{
				SelectHeroItem comp = item.GetComponent<SelectHeroItem>();
				if(comp != null && comp.grd.jza == zid)
				{
					comp.Select(false);
					break ;
				}
			}
			
			// Removing from ࠋ inside foreach only works because break follows at once; going on
			// would throw InvalidOperationException.
			foreach (GameObject obj in ࠋ)
			{
				SelectHeroItem comp = obj.GetComponent<SelectHeroItem>();
				if(comp != null && comp.grd.jza == zid)
				{
					ࠋ.Remove(obj) ;
					GameObject.Destroy(obj);
					// comp is still readable here because Unity's Destroy takes effect later in
					// the frame.
					if(comp.grd.ࠕ && ࡻ != null)
					{
						ࡻ.UpdateUI(false);
						ࡻ = null;	
					}
					break ;
				}
			}
			
			HeroReposAndAnim();
			UpdateTeamList(t_cHeros);
		}
		
		public void DeleteHero(UIHero data, List<int> t_cHeros)
		{
			// Runs the same guide steps as AddHero, but after the removal, so the counts already
			// leave out the deleted hero.
			DeleteHero(data.jza, t_cHeros);
			if(StaticData.chj.ࠁ.cqi[0] == false)
			{
				if(ࠋ.Count < 5 && ࠋ.Count < ࠈ.Count)
				{
					//通过已出战英雄顺序找到预备英雄是否存在
					Vector3 pos = Vector3.zero;
					foreach (GameObject item in ࠈ)
					{
						if(item.GetComponent<SelectHeroItem>().ࠅ == false)
						{
							Transform pt = item.transform.parent;
							item.transform.parent = GuideManager.ࡼ.ࡡ.transform;
							pos = item.transform.localPosition;
							item.transform.parent = pt;
							break ;
						}
					}
					GuideManager.ࡼ.ShowGuide(pos, LanguageTools.GetText(1210), new Vector3(-450, -167, 0));
				}
				else
				{
					GuideManager.ࡼ.ShowGuide(new Vector3(460, -260, 0), LanguageTools.GetText(1211), new Vector3(-450, -167, 0));
				}
			}
			else if(StaticData.chj.ࠁ.cqi[4] == false && StaticData.chj.ࠁ.cqi[0] == true)
			{
				if(ࠋ.Count < 5 && ࠋ.Count < ࠈ.Count)
				{
					//通过已出战英雄顺序找到预备英雄是否存在
					Vector3 pos =Vector3.zero;
					bool test = false;
					foreach (GameObject item in ࠈ)
					{
						if(item.GetComponent<SelectHeroItem>().ࠅ == false)
						{
							Transform pt = item.transform.parent;
							item.transform.parent = GuideManager.ࡼ.ࡡ.transform;
							pos = item.transform.localPosition;
							item.transform.parent = pt;
							test = true;
							break ;
						}
					}
					
					if(test)
					{
						GuideManager.ࡼ.ShowGuide(pos, LanguageTools.GetText(1218), new Vector3(-450, -167, 0));
						GuideManager.ࡼ.gxm = true;
					}
					else
					{
						GuideManager.ࡼ.HideGuide();
					}
				}
				else
				{
					GuideManager.ࡼ.HideGuide();
				}
			}
			else
			{
				GuideManager.ࡼ.HideGuide();
			}
		}
		
		protected void UpdateTeamList(List<int> t_cHeros)
		{
			// Refills the caller's list in place with the jza of each team item, in ࠋ's current
			// order; callers run it after sorting, so the order matches the slot order.
			t_cHeros.Clear();
			for (int i = 0; i < ࠋ.Count; i++)
			{
				t_cHeros.Add(ࠋ[i].GetComponent<SelectHeroItem>().grd.jza);
			}
		}
		
		protected int CompHero(GameObject a,GameObject b)
		{
			SelectHeroItem A = a.GetComponent<SelectHeroItem>();
			SelectHeroItem B = b.GetComponent<SelectHeroItem>();
			if(A != null && B != null)
			{
				// Key example: ࢂ=2, jze=3, jza=5 gives 2305, and ࢂ=1, jze=9, jza=40 gives 1940.
				// Comparing b to a puts 2305 first, a descending order. A missing component gives
				// 0, which leaves the order open.
				int aID = A.grd.ࢂ * 1000 + A.grd.jze * 100 + A.grd.jza;
				int bID = B.grd.ࢂ * 1000 + B.grd.jze * 100 + B.grd.jza;
				
				return bID.CompareTo(aID) ;
			}
			return 0;
		}
		
		protected void HeroReposAndAnim()
		{
			//队伍重新排序
			ࠋ.Sort(CompHeroTeam);
			// Each of the first five items tweens from its current local position (fhx) to its
			// slot (ࠚ); the restart lets a tween that was already running begin again.
			for (int i = 0; i < 5 && i < ࠋ.Count; i++) 
			{
				H1HeroTweener ht =  ࠋ[i].GetComponent<H1HeroTweener>();
				ht.fhx = ࠋ[i].transform.localPosition;
				ht.ࠚ = teamSlotPositions[i];
				ht.ResetToBeginning();
				ht.PlayForward();
			}
			
			ComScore();
		}
		
		protected int CompHeroTeam(GameObject a, GameObject b)
		{
			SelectHeroItem A = a.GetComponent<SelectHeroItem>();
			SelectHeroItem B = b.GetComponent<SelectHeroItem>();
			
			if(A != null && B != null)
			{
				int itemA = A.grd.jzd;
				int itemB = B.grd.jzd;
				// Ascending order: jzd 1 sorts before jzd 3, so it takes slot 0 at x=300.
				return itemA.CompareTo(itemB);
			}
			
			return 0;
		}
		
		public void ComScore()
		{
			// Sums grd.ࢴ over every team item; an empty team shows "0".
			int score = 0;
			foreach (GameObject hi in ࠋ)
			{
				score += hi.GetComponent<SelectHeroItem>().grd.ࢴ;
			}
			grx.ipn = score.ToString();
		}
		
		#endregion
	}	
}
