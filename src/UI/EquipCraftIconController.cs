/*
 * Shows what crafting one equipment id needs and performs the craft. ForceRefresh builds one of
 * two layouts: when IsCopyEquipment is false, a result icon with one icon per required material
 * unit; otherwise, a list of copy entries. Refresh defers that rebuild behind a fade-out and
 * fade-in, while Init rebuilds at once. A successful craft updates the local inventory and money,
 * then animates the materials and either closes or reshows the tab.
 */
using System.Collections.Generic;
using Com.Cyvenex.H1.Communication;
using Com.Cyvenex.H1.DictEnum;
using NetWork.Layer;
using UnityEngine;

namespace UI
{
	public class EquipCraftIconController  : MonoBehaviour, IRefreshable
	{
		private const float FOCUS = 0.9f;

		private const float NO_FOCUS = 0f;

		private const float Y_POS = 65f;

		private const float FRAG = 0.7f;

		public GameObject EquipCraftView;

		public GameObject FragmentCraftView;

		public GameObject IconPrefab;

		public GameObject MaterialGrid;

		public GameObject MyEquipTopBar;

		public GameObject CopyButton;

		public List<GameObject> CopyPrefabList;

		public GameObject CraftingIcon;

		public Transform BkPos;

		public GameObject BkEffect;

		public GameObject UpArrow;

		/// <summary>
		/// Material icons from the last rebuild; ForceRefresh destroys them first and
		/// PlayCraftAnima clones them.
		/// </summary>
		private List<GameObject> _matrialIconList = new List<GameObject>();

		private int currentShowEquipId;

		/// <summary>
		/// Set by Refresh and cleared by OnTweenDone, so only the end of the fade-out rebuilds; the
		/// fade-in that follows finds it false.
		/// </summary>
		private bool needRefresh = false;

		public void Start()
		{
			UpArrow.GetComponent<UILabel>().text = LanguageTools.GetText(4149);
		}

		public void Init(int id)
		{
			currentShowEquipId = id;
			ForceRefresh();
		}

		public void ShowEquipCraft(int id)
		{
			currentShowEquipId = id;
			Refresh();
		}

		/// <summary>
		/// Fades from 1 to 0; the content changes only once OnTweenDone runs.
		/// </summary>
		public void Refresh()
		{
			gameObject.GetComponent<TweenAlpha>().from = 1f;
			gameObject.GetComponent<TweenAlpha>().to = 0f;
			gameObject.GetComponent<TweenAlpha>().ResetToBeginning();
			gameObject.GetComponent<TweenAlpha>().enabled = true;
			needRefresh = true;
		}

		/// <summary>
		/// Rebuilds after the fade-out and fades back in; clearing the flag makes the fade-in's own
		/// finish a no-op.
		/// </summary>
		public void OnTweenDone()
		{
			if (needRefresh)
			{
				ForceRefresh();
				gameObject.GetComponent<TweenAlpha>().from = 0f;
				gameObject.GetComponent<TweenAlpha>().to = 1f;
				gameObject.GetComponent<TweenAlpha>().ResetToBeginning();
				gameObject.GetComponent<TweenAlpha>().enabled = true;
				needRefresh = false;
			}
		}

		public void ForceRefresh()
		{
			UIEquipment customEquip = UIEquipment.GetEquipById(currentShowEquipId);
			if (!UIEquipment.GetEquipById(currentShowEquipId).IsCopyEquipment)
			{
				EquipCraftView.SetActive(false);
				FragmentCraftView.SetActive(true);
				CraftingIcon.SetActive(true);
				CraftingIcon.transform.FindChild("Label").GetComponent<UILabel>().text = LanguageTools.GetText(1031);
				for (int i = 0; i < _matrialIconList.Count; i++)
				{
					Destroy(_matrialIconList[i]);
				}
				_matrialIconList.Clear();
				// The old result icon is found by name in the whole scene; the new one takes that
				// same name so the next rebuild can find it.
				Destroy(GameObject.Find("resultIcon"));
				// The prefab is active only while cloning, so the clones start active; it is
				// switched off again at the end of this branch.
				IconPrefab.SetActive(true);
				GameObject equipIconNew = Instantiate(IconPrefab) as GameObject;
				equipIconNew.transform.parent = BkPos;
				equipIconNew.transform.localScale = new Vector3(0.9f, 0.9f, 1f);
				equipIconNew.transform.localPosition = new Vector3(0f, 65f, 0f);
				equipIconNew.GetComponent<EquipCraftIcon>().Init(customEquip, false, false);
				equipIconNew.name = "resultIcon";
				// One icon per required unit. With 3 required and 1 owned, icons k = 0, 1, 2 show
				// 1, 0, 0 owned of 1 needed; with 5 owned, each shows 5 of 1. A fragment material
				// gets one icon with its owned and full required count, and the break skips its
				// remaining units.
				for (int j = 0; j < customEquip.UpgradeEquipmentIdList.Count; j++)
				{
					for (int k = 0; k < customEquip.UpgradeEquipmentIdCountList[j]; k++)
					{
						UIEquipment equipById = UIEquipment.GetEquipById(customEquip.UpgradeEquipmentIdList[j]);
						GameObject equipIcon2 = Instantiate(IconPrefab) as GameObject;
						equipIcon2.transform.parent = MaterialGrid.transform;
						equipIcon2.transform.localScale = new Vector3(0.7f, 0.7f, 1f);
						equipIcon2.GetComponent<EquipCraftIcon>().OnButtonClick = OnMatrialIconClick;
						if (equipById.EquipType == EquipmentType.EQUIP_FRAGMEN || equipById.EquipType == EquipmentType.ROULEAU_FRAGMEN)
						{
							equipIcon2.GetComponent<EquipCraftIcon>().Init(equipById, true, true, equipById.EquipNumber, customEquip.UpgradeEquipmentIdCountList[j]);
							_matrialIconList.Add(equipIcon2);
							break;
						}
						int equipNumber = equipById.EquipNumber;
						if (equipNumber >= customEquip.UpgradeEquipmentIdCountList[j])
						{
							equipIcon2.GetComponent<EquipCraftIcon>().Init(equipById, true, true, equipNumber, 1);
						}
						else
						{
							equipIcon2.GetComponent<EquipCraftIcon>().Init(equipById, true, true, (k < equipNumber) ? 1 : 0, 1);
						}
						_matrialIconList.Add(equipIcon2);
					}
				}
				MaterialGrid.GetComponent<UIGrid>().repositionNow = true;
				// The sprite suffix is the number of material entries, so 3 entries give _3; after
				// MakePixelPerfect, counts of 1 and 4 are stretched to 1.125 in x.
				BkEffect.GetComponent<UISprite>().spriteName = "UI_weapon_hecheng_" + customEquip.UpgradeEquipmentIdCountList.Count.ToString();
				BkEffect.GetComponent<UISprite>().MakePixelPerfect();
				if (customEquip.UpgradeEquipmentIdCountList.Count == 1 || customEquip.UpgradeEquipmentIdCountList.Count == 4)
				{
					BkEffect.transform.localScale = new Vector3(1.125f, 1f, 1f);
				}
				IconPrefab.SetActive(false);
			}
			else
			{
				EquipCraftView.SetActive(true);
				FragmentCraftView.SetActive(false);
				CraftingIcon.SetActive(true);
				CraftingIcon.transform.FindChild("Label").GetComponent<UILabel>().text = LanguageTools.GetText(4137);
				// The smaller of the copy and slot counts: 5 copies with 3 slots fill all 3, while
				// 2 copies fill 2 and the third slot is hidden.
				int num3 = 0;
				if (customEquip.TargetCopyIdList.Count >= CopyPrefabList.Count)
				{
					num3 = CopyPrefabList.Count;
				}
				else
				{
					num3 = customEquip.TargetCopyIdList.Count;
				}
				for (int i = 0; i < num3; i++)
				{
					UIEventListener.VoidDelegate callBack = OnCopyItemClick;
					int copyId = customEquip.TargetCopyIdList[i];
					CopyPrefabList[i].GetComponent<CopyChooseItem>().Init(copyId, callBack);
					CopyPrefabList[i].SetActive(true);
				}
				if (num3 < CopyPrefabList.Count)
				{
					for (int size = num3; size < CopyPrefabList.Count; size++)
					{
						CopyPrefabList[size].SetActive(false);
					}
				}
				CopyButton.GetComponent<EquipCraftIcon>().Init(customEquip, false, false);
			}
		}

		/// <summary>
		/// Returns false at the first material entry owned below its required count in
		/// StaticData.AllEquipment, and true otherwise, including when there are no materials.
		/// </summary>
		private bool TestCanCompound()
		{
			bool result = true;
			UIEquipment uIEquipment = StaticData.AllEquipment[currentShowEquipId];
			for (int i = 0; i < uIEquipment.UpgradeEquipmentIdList.Count; i++)
			{
				if (StaticData.AllEquipment[uIEquipment.UpgradeEquipmentIdList[i]].EquipNumber < uIEquipment.UpgradeEquipmentIdCountList[i])
				{
					return false;
				}
			}
			return result;
		}

		/// <summary>
		/// The clicked object's parent holds the EquipCraftIcon whose id becomes a new, selected
		/// tab.
		/// </summary>
		private void OnMatrialIconClick(GameObject go)
		{
			EquipCraftTopBar component = MyEquipTopBar.GetComponent<EquipCraftTopBar>();
			component.AddNewPageAndSelected(go.transform.parent.transform.gameObject.GetComponent<EquipCraftIcon>().GetEquipId());
		}

		/// <summary>
		/// Unopened copies only show a popup; elite and level copies open the map page at that copy
		/// and its parent; other copy types do nothing.
		/// </summary>
		private void OnCopyItemClick(GameObject go)
		{
			int copyId = go.GetComponent<CopyChooseItem>().GetCopyId();
			if (StaticData.AllCopy[copyId].subCopyType == SubCopyType.ELITE_COPY_UNOPEN || StaticData.AllCopy[copyId].subCopyType == SubCopyType.NORMAL_COPY_UNOPEN)
			{
				BoxManager.CreatePopupTextBox(LanguageTools.GetText(4132));
				return;
			}
			int parId = StaticData.AllCopy[copyId].copyData.parentId;
			string par;
			switch (StaticData.AllCopy[copyId].copyData.copyType)
			{
			case CopyType.ELITE:
					par = SelectMap.GetOption(DictClassEnum.EliteCopy, parId, copyId, false);
				break;
			case CopyType.LEVEL:
					par = SelectMap.GetOption(DictClassEnum.NormalCopy, parId, copyId, false);
				break;
			default:
					return;
			}
            PageManager.GetInstance().OpenPage("SelectMap2", par);
		}

		/// <summary>
		/// The mode is read from the label text that ForceRefresh set. Text 4137 (copy view) closes
		/// the current tab. Text 1031 (craft view) sends the request only when every material and
		/// enough money are present, and otherwise shows a popup or a money prompt.
		/// </summary>
		public void OnButtonClick()
		{
			if (CraftingIcon.transform.FindChild("Label").GetComponent<UILabel>().text == LanguageTools.GetText(4137))
			{
				MyEquipTopBar.GetComponent<EquipCraftTopBar>().RemoveCurrentPage();
			}
			else if (CraftingIcon.transform.FindChild("Label").GetComponent<UILabel>().text == LanguageTools.GetText(1031))
			{
				if (TestCanCompound())
				{
					if (StaticData.MyRole.counter >= UIEquipment.GetEquipById(currentShowEquipId).equipMoney)
					{
						OnCraftCompound(currentShowEquipId);
					}
					else
					{
						BoxManager.CreateMessageBoxWithCofirmAndCancelButton(LanguageTools.GetText(4283), LanguageTools.GetText(2201), LanguageTools.GetText(4001), OnCompoundNotEnoughMoneyConfirm);
					}
				}
				else
				{
					BoxManager.CreatePopupTextBox(LanguageTools.GetText(4063));
				}
			}
		}

		/// <summary>
		/// On confirm, opens the GoldHand page with its top bar and sider hidden.
		/// </summary>
		private void OnCompoundNotEnoughMoneyConfirm(bool yesOrNo)
		{
			BoxManager.CleanAllBox();
			if (yesOrNo)
			{
				PageManager.GetInstance().OpenPage("GoldHand", "istopbarshow=0&issidershow=0");
			}
		}

		/// <summary>
		/// Each material icon is cloned in place with its number hidden, then moved toward (0, 65)
		/// and scaled to 0.9 over 0.25 s, and destroyed when the move ends. Because the parent's
		/// position is subtracted, a parent at (-100, -40) gives a target of (100, 105).
		/// </summary>
		private void PlayCraftAnima()
		{
			int obj = 0;
			foreach (GameObject matrialIcon in _matrialIconList)
			{
				GameObject newMatrialIcon = Instantiate(matrialIcon) as GameObject;
				newMatrialIcon.transform.parent = matrialIcon.transform.parent;
				newMatrialIcon.transform.localPosition = matrialIcon.transform.localPosition;
				newMatrialIcon.transform.localScale = matrialIcon.transform.localScale;
				newMatrialIcon.transform.localRotation = matrialIcon.transform.localRotation;
				newMatrialIcon.GetComponent<EquipCraftIcon>().HideNum();
				if (newMatrialIcon.GetComponent<TweenPosition>() == null)
				{
					newMatrialIcon.AddComponent<TweenPosition>();
				}
				newMatrialIcon.GetComponent<TweenPosition>().from = newMatrialIcon.transform.localPosition;
				newMatrialIcon.GetComponent<TweenPosition>().to = new Vector3(0f - newMatrialIcon.transform.parent.localPosition.x, 65f - newMatrialIcon.transform.parent.localPosition.y, 0f);
				newMatrialIcon.GetComponent<TweenPosition>().duration = 0.25f;
				newMatrialIcon.GetComponent<TweenPosition>().ResetToBeginning();
				newMatrialIcon.GetComponent<TweenPosition>().PlayForward();
				EventDelegate.Add(newMatrialIcon.GetComponent<TweenPosition>().onFinished, delegate
				{
					Destroy(UITweener.current.gameObject);
				});
				if (newMatrialIcon.GetComponent<TweenScale>() == null)
				{
					newMatrialIcon.AddComponent<TweenScale>();
				}
				newMatrialIcon.GetComponent<TweenScale>().from = newMatrialIcon.transform.localScale;
				newMatrialIcon.GetComponent<TweenScale>().to = new Vector3(0.9f, 0.9f, 0f);
				newMatrialIcon.GetComponent<TweenScale>().duration = 0.25f;
				newMatrialIcon.GetComponent<TweenScale>().ResetToBeginning();
				newMatrialIcon.GetComponent<TweenScale>().PlayForward();
				obj++;
				// Only the last clone gets this handler, so it runs once per craft.
				if (obj == _matrialIconList.Count)
				{
					EventDelegate.Add(newMatrialIcon.GetComponent<TweenPosition>().onFinished, delegate
					{
						// A hero id other than -1 closes the tab; otherwise the equipment is shown
						// again with its fade. Either way, the button disabled in OnCraftCallBack
						// is re-enabled and the detail window refreshed.
						if (PageManager.GetInstance().CurrentPage.GetComponent<EquipDetailPage>().GetHeroId() != -1)
						{
							MyEquipTopBar.GetComponent<EquipCraftTopBar>().RemoveCurrentPage();
						}
						else
						{
							ShowEquipCraft(currentShowEquipId);
						}
						CraftingIcon.GetComponent<UIButton>().enabled = true;
						PageManager.GetInstance().CurrentPage.GetComponent<EquipDetailPage>().equipDetailWindow.GetComponent<EquipDetailWindow>().Refresh();
					});
				}
			}
		}

		private void OnCraftCompound(int equipId)
		{
			CSGoodsCompound cSGoodsCompound = new CSGoodsCompound();
			cSGoodsCompound.goodsID = equipId;
			NetManager.Instance.SendHttp(10016, cSGoodsCompound, OnCraftCallBack, true);
		}

		/// <summary>
		/// On success, applies the craft locally: each material id gets minus its required count,
		/// summed over repeats, and the crafted id is set to +1. Ids [A, A, B] with counts [1, 2,
		/// 3] give A -3, B -3 and result +1. A failed reply changes nothing.
		/// </summary>
		private void OnCraftCallBack(Packet packetData, bool success)
		{
			if (success)
			{
				UIEquipment equipById = UIEquipment.GetEquipById(currentShowEquipId);
				Dictionary<int, int> dictionary = new Dictionary<int, int>();
				for (int i = 0; i < equipById.UpgradeEquipmentIdList.Count; i++)
				{
					if (dictionary.ContainsKey(equipById.UpgradeEquipmentIdList[i]))
					{
						dictionary[equipById.UpgradeEquipmentIdList[i]] += -equipById.UpgradeEquipmentIdCountList[i];
					}
					else
					{
						dictionary.Add(equipById.UpgradeEquipmentIdList[i], -equipById.UpgradeEquipmentIdCountList[i]);
					}
				}
				if (dictionary.ContainsKey(equipById.EquipId))
				{
					dictionary[equipById.EquipId] = 1;
				}
				else
				{
					dictionary.Add(equipById.EquipId, 1);
				}
				StaticData.AddEquipment(dictionary);
				StaticData.MyRole.SubMoney(equipById.equipMoney);
				CraftingIcon.GetComponent<UIButton>().enabled = false;
				PlayCraftAnima();
			}
		}
	}
}
