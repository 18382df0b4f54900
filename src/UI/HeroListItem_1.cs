/*
 * A compact hero row. Init stores the id and redraws at once; Refresh draws only heroes the player
 * owns. For those it sets the name coloured by quality tier with a "+n" suffix, the attribute
 * icon, blood, each equipment slot, and the red dot. A click opens HeroDetailInfo, but only for an
 * owned hero.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;
using UI;
using Com.Cyvenex.H1.Communication;
using NetWork.Layer;

/// <summary>
/// HeroListItem_1
/// </summary>
namespace UI
{
public class HeroListItem_1 : MonoBehaviour
{
	
		/// <summary>
		/// 宠物名称
		/// </summary>
		public GameObject goHeroName;
		/// <summary>
		/// Receives one of the IconMain, IconSub or IconMagic sprites, depending on the hero's
		/// attribute type.
		/// </summary>
		public GameObject goAttrType;

		/// <summary>
		/// 宠物头像
		/// </summary>
		public GameObject goHeroHeadIcon;

		/// <summary>
		/// 生命值
		/// </summary>
		public HeroListCell bloodPointListCell;

		/// <summary>
		/// 装备栏
		/// </summary>
		public List<GameObject> listEquipmentIcons;

		/// <summary>
		/// 已装备小图标
		/// </summary>
		public List<GameObject> listSmallIcons;
		
		/// <summary>
		/// 红点报点图标，有可装备的装备时显示出来
		/// </summary>
		/// <remarks>HeroListItem只需取出SetActive属性为true就表示需要报点了，不用直接操作这个物体</remarks>
		public GameObject goImportant;
		
		/// <summary>
		/// -1 until Init sets an id.
		/// </summary>
		private int
				pHeroID = -1;
	
		#region 装备图标


		private const string IconQualityBox = "UI_quality_";
		private const string IconCanEquip = "UI_jiahao_skill";
		private const string IconCantEquip = "UI_jiahao_wzb";
		private const string IconMain = "UI_shuxing_li";
		private const string IconSub = "UI_shuxing_min";
		private const string IconMagic = "UI_shuxing_nei";


		#endregion

		/// <summary>
		/// Mirrors the red dot that Refresh sets, so callers can check it without touching
		/// goImportant.
		/// </summary>
		public bool importantShow {
				get {
						return goImportant.activeSelf;
				}
		}
	
		//
		// Methods
		//
		public int GetHeroID ()
		{
				return pHeroID;
		}

		/// <summary>
		/// 初始化
		/// </summary>
		/// <param name="heroId">Hero identifier.</param>
		public void Init (int heroId)
		{
				pHeroID = heroId;
				Refresh ();
		}
		

		/// <summary>
		/// 刷新已有英雄数据展示界面
		/// </summary>
		public void Refresh ()
		{
				// For an unowned hero nothing is redrawn, so the row keeps whatever it showed
				// before.
				UIHero tempHero = UIHero.GetHeroById (pHeroID);
				//如果是已有宠物 
				if (tempHero.isGetTo == true) {
						goHeroHeadIcon.GetComponent<HeroHeadIcon> ().Init (tempHero);

						// Quality is split into tiers, each with its own colour, and the suffix
						// counts from the start of the tier: 2–3, 4–6, 7–11, and 12 and up.
						// Quality 5, for example, gives "Name+2" in the second colour. Quality
						// below 2 shows the plain name.
						if (tempHero.roleQuality >= 2 && tempHero.roleQuality <= 3) {
								Color mYellow = new Color (93f, 255f, 0f);
								goHeroName.GetComponent<UILabel> ().text = RichTextColorData.GetColoredRichText (tempHero.roleName + "+" + (tempHero.roleQuality - 1), mYellow);
						} else if (tempHero.roleQuality >= 4 && tempHero.roleQuality <= 6) {
								Color mYellow = new Color (0f, 202f, 255f);
								goHeroName.GetComponent<UILabel> ().text = RichTextColorData.GetColoredRichText (tempHero.roleName + "+" + (tempHero.roleQuality - 3), mYellow);
						} else if (tempHero.roleQuality >= 7 && tempHero.roleQuality <= 11) {
								Color mYellow = new Color (201f, 49f, 255f);
								goHeroName.GetComponent<UILabel> ().text = RichTextColorData.GetColoredRichText (tempHero.roleName + "+" + (tempHero.roleQuality-6), mYellow);
						} else if (tempHero.roleQuality >= 12) {
								Color mYellow = new Color (251f, 177f, 88f);
								goHeroName.GetComponent<UILabel> ().text = RichTextColorData.GetColoredRichText (tempHero.roleName + "+" + (tempHero.roleQuality - 11), mYellow);
						} else {
								goHeroName.GetComponent<UILabel> ().text = tempHero.roleName;
						}

						// Attribute type 0 uses the main icon. A value matching none of the three
						// checks leaves the previous sprite in place.
						if (tempHero.attrType == 0) {
								goAttrType.GetComponent<UISprite> ().spriteName = IconMain;
						} else if (tempHero.attrType == AttributeType.AGILITY) {
								goAttrType.GetComponent<UISprite> ().spriteName = IconSub;
						} else if (tempHero.attrType == AttributeType.INTELLIGENCE) {
								goAttrType.GetComponent<UISprite> ().spriteName = IconMagic;
						}

						bloodPointListCell.Init (tempHero.bloodNum);
					
						bool canEquip = false;
						// Slot i sets both listEquipmentIcons[i] and listSmallIcons[i], so both
						// lists must cover every equipment slot.
						for (int i = 0; i < tempHero.heroEquipments.Length; i++) {
								if (tempHero.heroEquipments [i].equipState == EquipmentState.HAVE_CAN_DRESS_AND_SORT) {
										// Dressed: the real icon is shown and the small marker is
										// hidden.
										listEquipmentIcons [i].SetActive(true);
										listSmallIcons[i].SetActive(false);
										listEquipmentIcons[i].GetComponent<UISprite>().spriteName = tempHero.heroEquipments[i].equipIcon;
								} else if (tempHero.heroEquipments [i].equipState == EquipmentState.HAVE_CAN_DRESS) {
										listEquipmentIcons [i].SetActive(false);
										listSmallIcons[i].SetActive(true);
										listSmallIcons[i].GetComponent<UISprite>().spriteName = IconCanEquip;
										canEquip = true;
								} else if (tempHero.heroEquipments [i].equipState == EquipmentState.HAVE_CANNOT_DRESS) {
										listEquipmentIcons [i].SetActive(false);
										listSmallIcons[i].SetActive(true);
										listSmallIcons[i].GetComponent<UISprite>().spriteName = IconCantEquip;
								} else {
										listEquipmentIcons [i].SetActive(false);
										listSmallIcons[i].SetActive(false);
								}
						}
						
						// The red dot is on exactly when at least one slot is in the can-dress
						// state.
						goImportant.SetActive (canEquip);

				}
		}
	
		/// <summary>
		/// A click on an unowned hero does nothing. For an owned one, the detail page opens with
		/// ismine 1 and employid -1.
		/// </summary>
		private void OnClick ()
		{
				//HeroDetailInfo
				if (UIHero.GetHeroById (pHeroID).isGetTo) {
						//打开到装备界面
						PageManager.GetInstance ().OpenPage ("HeroDetailInfo", string.Format ("status=3&heroId={0}&ismine={1}&employid={2}", pHeroID,1,-1));
				}
		}
}
}
