/*
 * Shows one hero's animation on a plane cloned from a prefab. Init records the resource path and
 * animation names, and rebuilds the plane when the id changes or its asset is not loaded. While
 * the plane loads, Update keeps it parked at (10000, 10000) with an effect shown; once loaded, it
 * brings the plane to the origin and loops daiji. Clicking the mask plays a random animation.
 */
using System.Collections.Generic;
using UnityEngine;

namespace UI
{
	public class HeroDisplay : MonoBehaviour
	{
		public GameObject Mask;

		public GameObject AnimationPlanePrefab;

		private GameObject LastAnimationPlane;

		public GameObject Effect;

		private List<string> AnimationNames;

		public GameObject righrPanel;

		private string _path;

		/// <summary>
		/// Parking position for a plane that is still loading; Update moves the plane to the origin
		/// only from here.
		/// </summary>
		private float x = 10000f;

		private float y = 10000f;

		/// <summary>
		/// -1 means no hero is shown; UnLoadAnima resets it to that value.
		/// </summary>
		private int lastId = -1;

		/// <summary>
		/// Last load state reported to the right panel, so ShowArrow and HideArrow run only when it
		/// changes.
		/// </summary>
		private bool animationLoadComplete = false;

        public int currentId
		{
			get
			{
				return lastId;
			}
		}

		private void Start()
		{
			UIEventListener.Get(Mask).onClick = OnAnimaClick;
		}

		private void Update()
		{
			if (LastAnimationPlane != null)
			{
				if (!LastAnimationPlane.GetComponent<FightingAnimation>().LoadComplete())
				{
					Effect.SetActive(true);
					LastAnimationPlane.transform.localPosition = new Vector3(x, y);
					if (animationLoadComplete)
					{
						if (righrPanel != null)
						{
							righrPanel.GetComponent<HeroInfoWindow>().HideArrow();
						}
						animationLoadComplete = false;
					}
					return;
				}
				Effect.SetActive(false);
				if (!animationLoadComplete)
				{
					animationLoadComplete = true;
					if (righrPanel != null)
					{
						righrPanel.GetComponent<HeroInfoWindow>().ShowArrow();
					}
				}
				if (!LastAnimationPlane.GetComponent<FightingAnimation>().IsPlay())
				{
					LastAnimationPlane.GetComponent<FightingAnimation>().Play("daiji", true);
				}
				Vector3 to = new Vector3(x, y, 0f);
				if (LastAnimationPlane.transform.localPosition == to)
				{
					LastAnimationPlane.transform.localPosition = Vector3.zero;
				}
			}
		}

        public void Refresh()
		{
			// lastId is saved and restored because UnLoadAnima resets it to -1 while the same hero
			// is reloaded.
			int id = lastId;
			UnLoadAnima();
			lastId = id;
			LastAnimationPlane = (Instantiate(AnimationPlanePrefab) as GameObject);
			LastAnimationPlane.transform.parent = base.transform;
			LastAnimationPlane.transform.localScale = new Vector3(1.5f, 1.5f, 1f);
			LastAnimationPlane.transform.localPosition = new Vector3(x, y, 0f);
			LastAnimationPlane.GetComponent<FightingAnimation>().LoadResource(_path, AnimationNames);
		}

		public void SetColor(Color c)
		{
			if (LastAnimationPlane != null)
			{
				LastAnimationPlane.GetComponent<FightingAnimation>().Color = c;
			}
		}

		public void SetAlpha(Color from, Color to, float time, bool flag)
		{
			if (LastAnimationPlane != null)
			{
				// False just disables the tween.
				if (flag)
				{
					LastAnimationPlane.GetComponent<SwfTweenAlpha>().from = from;
					LastAnimationPlane.GetComponent<SwfTweenAlpha>().to = to;
					LastAnimationPlane.GetComponent<SwfTweenAlpha>().time = 1f;
					LastAnimationPlane.GetComponent<SwfTweenAlpha>().ResetToBegining();
					LastAnimationPlane.GetComponent<SwfTweenAlpha>().enabled = true;
				}
				else
				{
					LastAnimationPlane.GetComponent<SwfTweenAlpha>().enabled = false;
				}
			}
		}

		/// <summary>
		/// A new id keeps each given name once, appends four fixed names and rebuilds; the same id
		/// rebuilds only when ResourceManager does not report its path as loaded.
		/// </summary>
		public void Init(int id, string res, List<string> actionNameList)
		{
			if (lastId != id)
			{
				lastId = id;
				_path = res;
				AnimationNames = new List<string>();
				foreach (string actionName in actionNameList)
				{
					if (AnimationNames.IndexOf(actionName) == -1)
					{
						AnimationNames.Add(actionName);
					}
				}
				AnimationNames.Add("daiji");
				AnimationNames.Add("gongji");
				AnimationNames.Add("xingzou");
				AnimationNames.Add("qingzhu");
				Refresh();
			}
			else if (!ResourceManager.GetInstance().IsLoadedAssetHero(_path))
			{
				Refresh();
			}
		}

		/// <summary>
		/// Does nothing when no plane exists.
		/// </summary>
		public void UnLoadAnima()
		{
			if (LastAnimationPlane != null)
			{
				LastAnimationPlane.GetComponent<FightingAnimation>().UnloadResource();
				Destroy(LastAnimationPlane);
				LastAnimationPlane = null;
				lastId = -1;
			}
		}

		private void OnAnimaClick(GameObject go)
		{
			// Next() is never negative, so the remainder is a valid index; xingzou loops and every
			// other name plays once.
			System.Random random = new System.Random();
			int index = random.Next() % AnimationNames.Count;
			if (AnimationNames[index] == "xingzou")
			{
				LastAnimationPlane.GetComponent<FightingAnimation>().Play(AnimationNames[index], true);
			}
			else
			{
				LastAnimationPlane.GetComponent<FightingAnimation>().Play(AnimationNames[index], false);
			}
		}

		public void AnimaPlay(string animaName)
		{
			// Plays only a name from AnimationNames, and only after loading completes.
			if (AnimationNames.Contains(animaName) && LastAnimationPlane.GetComponent<FightingAnimation>().LoadComplete())
			{
				LastAnimationPlane.GetComponent<FightingAnimation>().Play(animaName, false);
			}
		}
	}
}
