/*
 * Draws one equipment slot: a quality frame (the inherited idBox), the item icon (the inherited
 * equipIcon), enchant stars, and two overlay markers. Init chooses the layout from the equipment's
 * equipState and from isUseLock, then stores the data that GetEquipGoodsid and GetEquipData
 * return. Start attaches the click delegate that Init saved, so Init has to run before the first
 * Start for clicks to reach it. SetEnchantLevel lays out the star list from a maximum count and a
 * lit count.
 */
using UnityEngine;
using System.Collections.Generic;
using UI;

/// <summary>
/// HeroEquipIcon,装备图标
/// </summary>
namespace UI
{
		public class HeroEquipIcon : TemplateIcon
		{

				/// <summary>
				/// The quality number is appended to this prefix. Quality 3 gives
				/// "UI_weapon_kuang_3"; every state that is not dressed uses the suffix "1".
				/// </summary>
				const string IconBoxId = "UI_weapon_kuang_";

				/// <summary>
				/// 装备强化等级
				/// </summary>
				public GameObject equipEnchantLevel;

				/// <summary>
				/// 强化等级星星
				/// </summary>
				public List<GameObject> equipStarLevel;

				/// <summary>
				/// 不能装备标记，
				/// </summary>
				public GameObject equipCannot;

				/// <summary>
				/// "可装备"标记
				/// </summary>
				public GameObject equipCan;

				/// <summary>
				/// Atlas for dressed equipment icons. atlasCan supplies the icons of the other
				/// states.
				/// </summary>
				public UIAtlas atlas;

				/// <summary>
				/// "可装备"图标空格背景图片
				/// </summary>
				public UIAtlas atlasCan;

				/// <summary>
				/// 当前强化等级
				/// </summary>
				private int curEnchantLevel;

				/// <summary>
				/// 最大强化等级
				/// </summary>
				private int maxEnchantLevel;
		
				/// <summary>
				/// Init saves this delegate, but it is attached to the icon only once, in Start.
				/// </summary>
				public UIEventListener.VoidDelegate listenerClick;

				/// <summary>
				/// 对应装备数据
				/// </summary>
				private UIHeroEquipment myEquipment;

				// Use this for initialization
				void Start ()
				{
						// The delegate is read a single time here, so an Init called after Start
						// changes the field but not the click listener.
						UIEventListener.Get (equipIcon.gameObject).onClick = this.listenerClick;
				}
		
				/// <summary>
				/// 返回对应装备物品ID
				/// </summary>
				/// <returns>The equip goodsid.</returns>
				public int GetEquipGoodsid ()
				{
						// Requires an earlier Init; before that, myEquipment is null.
						return myEquipment.goodsId;
				}


				public UIHeroEquipment GetEquipData ()
				{
						return myEquipment;
				}


				/// <summary>
				/// 初始化;
				/// </summary>
				/// <param name="equipt">UIEquipItemInfoMini.</param>
				public void Init (UIHeroEquipment equipt, UIEventListener.VoidDelegate listenerClick)
				{
						// Without a lock flag, the non-dressed states show a placeholder icon and
						// a hint label.
						Init (equipt, listenerClick, false);
				}

				/// <summary>
				/// 初始化;
				/// </summary>
				/// <param name="equipt">UIEquipItemInfoMini.</param>
				public void Init (UIHeroEquipment equipt, UIEventListener.VoidDelegate listenerClick, bool isUseLock)
				{
						this.listenerClick = listenerClick;
						equipIcon.transform.localPosition = Vector3.zero;
						// Resets position and depth on every call, so a reused icon does not keep
						// an offset from an earlier layout.
						equipIcon.GetComponent<UISprite> ().depth = 1;
						// Dressed state: a quality-coloured frame, the real icon from `atlas`, and
						// enchant stars. Both markers are hidden.
						if (equipt.equipState == EquipmentState.HAVE_CAN_DRESS_AND_SORT) {
								// 有装备图标
								idBox.GetComponent<UISprite> ().spriteName = IconBoxId + (int)equipt.equipQulityType;
								equipIcon.GetComponent<UISprite> ().spriteName = equipt.equipIcon;
								equipIcon.GetComponent<UISprite> ().atlas = atlas;
								equipIcon.GetComponent<UISprite> ().color = new Color (1f, 1f, 1f);
								equipIcon.gameObject.SetActive (true);
								// equipNum sets how many stars exist; equipEnchantLevel sets how
								// many of them are lit.
								SetEnchantLevel (equipt.equipNum, equipt.equipEnchantLevel);
								equipCannot.SetActive (false);
								equipCan.SetActive (false);
						} else if (equipt.equipState == EquipmentState.NOT_HAVE) {
								// 没有，不可装备
								if (!isUseLock) {
										// No item and no lock: a plain frame, the placeholder icon
										// from atlasCan, and the hint label with text 4006.
										idBox.GetComponent<UISprite> ().spriteName = IconBoxId + "1";
										equipIcon.GetComponent<UISprite> ().spriteName = equipt.equipIcon;
										equipIcon.GetComponent<UISprite> ().atlas = atlasCan;
										equipIcon.GetComponent<UISprite> ().color = new Color (1f, 1f, 1f);
										equipEnchantLevel.SetActive (false);
										equipCannot.SetActive (false);
										equipCan.SetActive (true);
										equipCan.GetComponent<UILabel> ().text = LanguageTools.GetText (4006);
								} else {
										// With isUseLock, the slot shows only the empty frame. The
										// same four lines repeat in each locked branch below.
										idBox.GetComponent<UISprite> ().spriteName = IconBoxId + "1";
										equipIcon.gameObject.SetActive (false);
										equipEnchantLevel.SetActive (false);
										equipCannot.SetActive (false);
										equipCan.SetActive (false);
								}
						} else if (equipt.equipState == EquipmentState.HAVE_CAN_DRESS) {
								// 没有，可装备
								if (!isUseLock) {
										// Can-dress state: the UI_jiahao_skill marker is shown,
										// and the yellow hint depends on the item's enchant flags.
										idBox.GetComponent<UISprite> ().spriteName = IconBoxId + "1";
										equipIcon.GetComponent<UISprite> ().spriteName = equipt.equipIcon;
										equipIcon.GetComponent<UISprite> ().atlas = atlasCan;
										equipIcon.GetComponent<UISprite> ().color = new Color (1f, 1f, 1f);
										equipEnchantLevel.SetActive (false);
										equipCannot.SetActive (true);
										equipCannot.GetComponent<UISprite> ().spriteName = "UI_jiahao_skill";
										equipCan.SetActive (true);
										// The item definition is looked up by goodsId.
										// enchantFlags > 0 selects text 4007; otherwise 4008 is
										// used.
										if (UIEquipment.GetEquipById (equipt.goodsId).enchantFlags > 0) {
												equipCan.GetComponent<UILabel> ().text = RichTextColorData.GetColoredRichText (LanguageTools.GetText (4007), RichTextColorData.yellow);
										} else {
												equipCan.GetComponent<UILabel> ().text = RichTextColorData.GetColoredRichText (LanguageTools.GetText (4008), RichTextColorData.yellow);
										}
								} else {
										idBox.GetComponent<UISprite> ().spriteName = IconBoxId + "1";
										equipIcon.gameObject.SetActive (false);
										equipEnchantLevel.SetActive (false);
										equipCannot.SetActive (false);
										equipCan.SetActive (false);
								}
						} else if (equipt.equipState == EquipmentState.HAVE_CANNOT_DRESS) {
								// 没有，不可装备
								if (!isUseLock) {
										// Cannot-dress state: the UI_jiahao_wzb marker is shown.
										// Here the enchant-flag case uses text 4009 without the
										// yellow wrapping.
										idBox.GetComponent<UISprite> ().spriteName = IconBoxId + "1";
										equipIcon.GetComponent<UISprite> ().spriteName = equipt.equipIcon;
										equipIcon.GetComponent<UISprite> ().atlas = atlasCan;
										equipIcon.GetComponent<UISprite> ().color = new Color (1f, 1f, 1f);
										equipEnchantLevel.SetActive (false);
										equipCannot.SetActive (true);
										equipCannot.GetComponent<UISprite> ().spriteName = "UI_jiahao_wzb";
										equipCan.SetActive (true);
										if (UIEquipment.GetEquipById (equipt.goodsId).enchantFlags > 0) {
												equipCan.GetComponent<UILabel> ().text = LanguageTools.GetText (4009);
										} else {
												equipCan.GetComponent<UILabel> ().text = RichTextColorData.GetColoredRichText (LanguageTools.GetText (4008), RichTextColorData.yellow);
										}
								} else {
										idBox.GetComponent<UISprite> ().spriteName = IconBoxId + "1";
										equipIcon.gameObject.SetActive (false);
										equipEnchantLevel.SetActive (false);
										equipCannot.SetActive (false);
										equipCan.SetActive (false);
								}
						}
						// The data is stored after every branch, including a state that matches
						// none of them and so leaves the visuals unchanged.
						myEquipment = equipt;
				}
		
				/// <summary>
				/// 设置强化星星;
				/// </summary>
				/// <param name="curLevel">cur enchant level.</param>
				/// <param name="lightLevel">light enchant level.</param>
				void SetEnchantLevel (int curLevel, int lightLevel)
				{
						//强化的等级没有初始化，不显示
						if (curLevel < 0 || curLevel > 6) {
								// A maximum outside 0 to 6 hides the whole star row.
								equipEnchantLevel.SetActive (false);
								return;
						}
						// curLevel is the number of stars that exist, and lightLevel is how many
						// of those are lit.
						maxEnchantLevel = curLevel;
				
						//亮的星级，没有设置或装备没有强化
						if (lightLevel < 0 || lightLevel > maxEnchantLevel) {
								// A lit count that is negative or larger than the maximum also
								// hides the row.
								equipEnchantLevel.SetActive (false);
								return;
						}
						curEnchantLevel = lightLevel; 
				
						//没有星级
						if (curLevel == 0) {
								// A maximum of zero means no stars, so the row is hidden even
								// though both values are valid.
								equipEnchantLevel.SetActive (false);
								return;
						}
				
						// Walks down from the end of the list in three phases that share
						// currentIndex. With 6 entries, max 4 and lit 2: indices 5 and 4 are
						// hidden, 3 and 2 are dim, and 1 and 0 are lit.
						int currentIndex = equipStarLevel.Count;
				
						equipEnchantLevel.SetActive (true);
				
						//跳过没可能的星物体
						for (; currentIndex > maxEnchantLevel; currentIndex--) {
								// Entries beyond the maximum are hidden.
								equipStarLevel [currentIndex - 1].SetActive (false);
						}
						//没亮的星
						for (; currentIndex > curEnchantLevel; currentIndex--) {
								// Entries between the lit count and the maximum get the unlit star
								// sprite.
								equipStarLevel [currentIndex - 1].GetComponent<UISprite> ().spriteName = "UI_jinglian_star2";
								equipStarLevel [currentIndex - 1].SetActive (true);
						}
						//亮的星
						for (; currentIndex > 0; currentIndex--) {
								equipStarLevel [currentIndex - 1].GetComponent<UISprite> ().spriteName = "UI_jinglian_star";
								// The scale tween is optional per star. Where it exists, it
								// replays from the start each time the star is lit.
								if (equipStarLevel [currentIndex - 1].GetComponent<TweenScale> () != null) {
										equipStarLevel [currentIndex - 1].GetComponent<TweenScale> ().ResetToBeginning ();
										equipStarLevel [currentIndex - 1].GetComponent<TweenScale> ().PlayForward ();
								}
								equipStarLevel [currentIndex - 1].SetActive (true);
						}
				}
		
				// Update is called once per frame
				void Update ()
				{
				}
		}

}
