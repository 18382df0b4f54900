/*
 * Draws one cell of the sign-in grid. Init adds NGUI sprites under this object for the reward art,
 * choosing atlas and frame by reward kind. It then writes the count as "x" plus the number, and
 * shows a VIP badge when the looked-up VIP level is not zero. SetMaskColor switches among three
 * overlay objects so at most one stays active, and NONE hides them all.
 */
using System;
using Com.Cyvenex.H1.Blo;
using UnityEngine;

/*
 * SignInIcon.cs
 * Purpose: Signin sheet load class
 */

namespace UI
{
	//icon class
	public class SignInIcon:MonoBehaviour
	{
		/** Variable Name: MaskType
		  * Purpose: signin's mask type
		  * Type: Enum
		  * Changed: false
		  */
		public enum MaskType
		{
			NONE,
			YELLOW,
			PURPLE,
			BLANK
		}


		/// <summary>
		/// GOODS reads the equipment table, HERO reads the hero table, and RUBY uses one fixed ruby
		/// sprite.
		/// </summary>
		public enum Type
		{
			GOODS,
			HERO,
			RUBY
		}

		/// <summary>
		/// Frames sit at depth 10 and item art at 9, so each frame draws over its icon.
		/// </summary>
		const int DEPTH = 10;
		/// <summary>
		/// The VIP level is appended to this prefix, so level 3 gives "UI_qiandao_v3".
		/// </summary>
		const string PATH_VIP_ICON = "UI_qiandao_v";

		// no signin mask icon
		public GameObject maskBack;
		//yellow mask icon
		public GameObject maskYellow;
		// purple mask icon
		public GameObject maskPurple;
		// vip icon object
		public GameObject vipIconGo;

		//Atlas refers
		public UIAtlas AtlasGoods;
		public UIAtlas AtlasStone;
		public UIAtlas AlasFrame;
		public UIAtlas AtlasRuby;
		public UIAtlas AtlasIcon;
		public UIAtlas AtlasLightWin;
		public UISprite VIPICON;

		public int id;
		public UILabel txt_count;

		//Method signature: SetTodayCanSign(bool sign)
		//Purpose: Set Today can sign
		//Input parameters: bool sign
		public void SetTodayCanSign(bool sign)
		{
			maskBack.SetActive (false);
		}

		//init sign view
		public void Init(Type type,int itemId,int count,int vipLevel)
		{
			switch (type) {
			case Type.GOODS:
				//equipment,meterial,souls
				UIEquipment eqip = UIEquipment.GetEquipById (itemId);
				// Fragments get the fragment frame named by the quality number; a quality cast to
				// 2 gives "UI_suipian_kuang_2".
				if (eqip.type == EquipmentType.EQUIP_FRAGMEN||eqip.type == EquipmentType.ROULEAU_FRAGMEN) {
					UISprite item = NGUITools.AddSprite(this.gameObject, AtlasGoods, eqip.currIconID);
					item.depth = 9;
					UISprite itemFrame = NGUITools.AddSprite(this.gameObject, AtlasGoods,"UI_suipian_kuang_"+(int)eqip.qualityType);
					itemFrame.depth = DEPTH;
					item.SetDimensions(100,100);
					itemFrame.SetDimensions(100,100);
				} else if (eqip.type == EquipmentType.SOUL_STONE) {
					// The soul stone icon comes from AtlasStone, but its frame comes from
					// AtlasGoods.
					UISprite item = NGUITools.AddSprite(this.gameObject,AtlasStone,eqip.currIconID);
					item.depth = 9;
					UISprite itemFrame = NGUITools.AddSprite(this.gameObject,AtlasGoods,"UI_hunpo_kuang");
					itemFrame.depth = DEPTH;
					item.SetDimensions(100,100);
					itemFrame.SetDimensions(100,100);
				} else {//装备 和卷轴
					UISprite item = NGUITools.AddSprite(this.gameObject, AtlasGoods, eqip.currIconID);
					item.depth = 9;
					// All other goods, equipment and scrolls, use the weapon frame chosen by
					// quality.
					UISprite itemFrame = NGUITools.AddSprite(this.gameObject,AtlasGoods,"UI_weapon_kuang_"+(int)eqip.qualityType);
					itemFrame.depth = DEPTH;
					item.SetDimensions(100,100);
					itemFrame.SetDimensions(100,100);
				}
				break;
			case Type.HERO:
				UIHero hero = UIHero.GetHeroById(itemId);
				// The hero portrait is taken from AtlasStone and its frame from AlasFrame.
				UISprite item2 = NGUITools.AddSprite(this.gameObject,AtlasStone , hero.currIconID);
				item2.depth = 9;
				UISprite itemFrame2 = NGUITools.AddSprite(this.gameObject,AlasFrame,"UI_hero_kuang_1");
				itemFrame2.depth = DEPTH;
				UISprite itemLight = NGUITools.AddSprite (this.gameObject, AtlasLightWin, "UI_light_win");
				TweenRotation rotation = itemLight.gameObject.AddComponent<TweenRotation>();
				rotation.from = new Vector3 (0, 0, 0);
				rotation.to=new Vector3(0,0,90);
				// Loop style repeats the 0 to 90 degree turn about Z for as long as the object
				// lives.
				rotation.style = UITweener.Style.Loop;

				item2.SetDimensions(100,100);
				itemFrame2.SetDimensions (100, 100);
				itemLight.SetDimensions (150,150);
				itemLight.color = Color.red;
				// The glow sits one depth under the hero art, so it draws behind the portrait
				// and the frame.
				itemLight.depth = item2.depth - 1;
				break;
			case Type.RUBY:
				// The ruby art ignores itemId, so only the count label shows the amount.
				UISprite item3 = NGUITools.AddSprite(this.gameObject,AtlasRuby , "UI_chongzhi_04");
				item3.SetDimensions(100,100);
				item3.depth = DEPTH;
				break;
			default:
				break;
			}
			
			txt_count.text = "x"+count;

			// The vipLevel argument is an id that is turned into a level here; a level of 0 hides
			// the badge.
			int level = DictVIPDataBlo.GetVIPLevelById (vipLevel);

			if (level != 0) {
				vipIconGo.SetActive(true);
				VIPICON.spriteName = PATH_VIP_ICON + level;
			} else {
				vipIconGo.SetActive (false);
			}
		}

		//set back mask
		private void SetBackMask(bool state)
		{
			maskBack.SetActive(state);
		}

		//set purple mask
		private void SetPurpleMask(bool state)
		{
			maskPurple.SetActive (state);
		}

		//set yellow mask
		private void SetYellowMask(bool state)
		{
			maskYellow.SetActive (state);
		}

		//set mask color
		public void SetMaskColor(MaskType type)
		{
			// Every case sets all three masks, so the result does not depend on the earlier mask
			// state.
			switch (type) {
			case MaskType.NONE:
				SetBackMask (false);
				SetPurpleMask (false);
				SetYellowMask (false);
				break;
			case MaskType.YELLOW:
				SetBackMask (false);
				SetPurpleMask (false);
				SetYellowMask (true);
				break;
			case MaskType.PURPLE:
				SetBackMask (false);
				SetPurpleMask (true);
				SetYellowMask (false);
				break;
			case MaskType.BLANK:
				SetBackMask (true);
				SetPurpleMask (false);
				SetYellowMask (false);
				break;
			default:
				break;
			}
		}
	}
}
