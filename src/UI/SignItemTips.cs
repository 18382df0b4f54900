/*
 * Fills the reward tooltip for a sign-in entry. The UISign overload maps the entry's type to a
 * TipType, destroys the sprites added by the previous call (tracked in l_spSprites), and then
 * calls the int overload. The int overload reactivates the shared widgets, adds fresh icon and
 * frame sprites under sp_iconItem and sp_ball, and fills the text for goods or heroes. tipType
 * persists between calls, so an entry that matches none of the three checks keeps the earlier
 * type. For RUBY neither branch of the int overload runs, so only the resets at its top apply.
 */
using System.Collections.Generic;
using Com.Cyvenex.H1.Blo;
using UnityEngine;

/*
 * File Name: SignItemTips.cs
 * Purpose: Format the signIn UI page
 */

namespace UI
{
	//signIn class
	public class SignItemTips:MonoBehaviour
	{
		//item tip type
		public enum TipType
		{
			GOODS,
			RUBY,
			HERO
		}

		//current type
		public TipType tipType;
		//TweenScale
		public TweenScale flyCloth;
		//txt back
		public UILabel txt_back;
		//store txt_name
		public UILabel txt_name;
		//txt_skillDesc
		public UILabel txt_skillDesc;
		//txt_damage
		public UILabel txt_damageRange;
		//account txt
		public UILabel txt_account;
		//ball
		public UISprite sp_ball;
		//sprite
		public UISprite sp_iconItem;
		//math_level
		public UISprite math_level;
		//periphry
		public UISprite sp_periphery;
		//atlas
		public UIAtlas hero_ball;
		public UIAtlas item_ball;
		public UIAtlas item_stone;
		public UIAtlas hero_lightwin;
		//index
		public int itemId;
		/// <summary>
		/// Frames use this depth, icons one below it, and the hero glow two below it.
		/// </summary>
		private int UI_DEPTH = 100;
		//item tips
		private List<UISprite> l_spSprites = new List<UISprite> ();

		//init
		public void Init(UISign sign)
		{
			// Type 1 means hero, type 2 means goods, and type 0 with RUid 2 means ruby.
			if (sign.type == 1) {
				tipType = TipType.HERO;
			}
			if (sign.type == 2) {
				tipType = TipType.GOODS;
			}
			if (sign.type == 0 && sign.RUid == 2) {
				tipType = TipType.RUBY;
			}

			// The old child sprites are removed first, so opening the tip again does not stack
			// icons.
			for (int i = 0; i < l_spSprites.Count; i++) {
				UISprite target = l_spSprites [i];
				Destroy (target.gameObject);
			}
			l_spSprites.Clear ();

			Init (sign.id, sign.itemId, sign.itemCnt);
		}

		//init object
		public void Init(int typeId, int itemId,int count)
		{
			this.itemId = itemId;

			// The widgets are reactivated because the hero branch hides math_level and it must
			// come back for goods.
			sp_iconItem.gameObject.SetActive (true);
			sp_ball.gameObject.SetActive (true);
			txt_name.gameObject.SetActive (true);
			txt_skillDesc.gameObject.SetActive (true);
			txt_damageRange.gameObject.SetActive (true);
			math_level.gameObject.SetActive (true);

			// The visible art comes from the child sprites added below; the base sprites only
			// anchor them.
			sp_iconItem.enabled=false;
			sp_ball.enabled=true;

			sp_iconItem.depth = 50;
			sp_ball.depth = 50;

			// Names are cleared so a sprite from an earlier tip cannot show through.
			sp_iconItem.spriteName=string.Empty;
			sp_ball.spriteName=string.Empty;

			if (tipType == TipType.GOODS)
			{
				//equipment ,material,souls
				UIEquipment equipfile = UIEquipment.GetEquipById (itemId);
				bool isSoulStone = false;
				if (equipfile.type == EquipmentType.EQUIP_FRAGMEN||equipfile.type == EquipmentType.ROULEAU_FRAGMEN) {
					sp_iconItem.spriteName = equipfile.currIconID;
					sp_ball.spriteName = "UI_suipian_kuang_"+(int)equipfile.qualityType;

					//Material
					UISprite tip_iconItem = NGUITools.AddSprite (sp_iconItem.gameObject, item_ball, equipfile.currIconID);
					UISprite item_quity = NGUITools.AddSprite (sp_ball.gameObject, item_ball, "UI_suipian_kuang_" + (int)equipfile.qualityType);
					// The 71-pixel icon fits inside the 72-pixel frame drawn one depth above it.
					tip_iconItem.SetDimensions (71, 71);
					item_quity.SetDimensions (72, 72);
					item_quity.depth = UI_DEPTH;
					tip_iconItem.depth = UI_DEPTH - 1;
					l_spSprites.Add (item_quity);
					l_spSprites.Add (tip_iconItem);
				} else if(equipfile.type == EquipmentType.SOUL_STONE){
					//hun shi
					//石頭
					UISprite tip_stone = NGUITools.AddSprite (sp_iconItem.gameObject, item_stone, equipfile.currIconID);
					// For soul stones the base sprite names stay empty; only the child sprites
					// draw.
					UISprite tip_ston_bottom = NGUITools.AddSprite (sp_ball.gameObject, item_ball, "UI_hunpo_kuang");
					tip_stone.SetDimensions (71, 71);
					tip_ston_bottom.SetDimensions (72, 72);
					tip_ston_bottom.depth = UI_DEPTH;
					tip_stone.depth = UI_DEPTH - 1;
					l_spSprites.Add (tip_ston_bottom);
					l_spSprites.Add (tip_stone);
					isSoulStone = true;
				} else {//装备 和卷轴
					sp_iconItem.spriteName = equipfile.currIconID;
					sp_ball.spriteName = "UI_weapon_kuang_"+(int)equipfile.qualityType;

					UISprite tip_iconItem = NGUITools.AddSprite (sp_iconItem.gameObject, item_ball, equipfile.currIconID);
					UISprite item_quity = NGUITools.AddSprite (sp_ball.gameObject, item_ball, "UI_weapon_kuang_" + (int)equipfile.qualityType);
					tip_iconItem.SetDimensions (71, 71);
					item_quity.SetDimensions (72, 72);
					item_quity.depth = UI_DEPTH;
					tip_iconItem.depth = UI_DEPTH - 1;
					l_spSprites.Add (item_quity);
					l_spSprites.Add (tip_iconItem);
				}
				txt_name.text = equipfile.name;
				if (isSoulStone) {
					// A result of -1 means no hero, and the name is left plain. Otherwise the name
					// gets a count suffix, so 12 stones against a need of 30 show "Name(12/30)".
					// Heroes that are not soul masters use heroNeedStoneCount, and the others use
					// HighStarsNeedStoneCount.
					int soulHeroId = DictHeroDataBlo.GetHeroIdBySoulStone (equipfile.currSoulId);
					if (soulHeroId != -1) {
						UIHero hero = UIHero.GetHeroById (soulHeroId);
						if (!hero.isSoulMaster) {
							int needCount = hero.heroNeedStoneCount;
							int curCount = equipfile.soulCount;
							txt_name.text = txt_name.text + "(" + curCount + "/" + needCount + ")";
						} else {
							int needCount = hero.HighStarsNeedStoneCount;
							int curCount = equipfile.soulCount;
							txt_name.text = txt_name.text + "(" + curCount + "/" + needCount + ")";
						}
					}
				}
				txt_back.text = equipfile.fileDesc;
				// txt_skillDesc shows the damage number and txt_damageRange shows the level text.
				txt_skillDesc.text = equipfile.damage.ToString ();
				txt_damageRange.text = LanguageTools.GetText (1057) + equipfile.currLevel;//level:
				// The reward count is formatted into localized text 1058.
				txt_account.text = string.Format (LanguageTools.GetText (1058), count);
				sp_ball.depth = UI_DEPTH;
			} else if(tipType == TipType.HERO) {
				UIHero file = UIHero.GetHeroById (itemId);
				// The level sprite is hidden for heroes; the next Init turns it on again.
				math_level.gameObject.SetActive (false);

				UISprite tip_iconItem = NGUITools.AddSprite (sp_iconItem.gameObject, item_stone, file.currIconID);
				UISprite item_quity = NGUITools.AddSprite (sp_ball.gameObject, hero_ball, "UI_hero_kuang_1");
				UISprite item_lightWin = NGUITools.AddSprite (sp_ball.gameObject, hero_lightwin, "UI_light_win");
				TweenRotation rotation = item_lightWin.gameObject.AddComponent<TweenRotation>();
				rotation.from = new Vector3 (0, 0, 0);
				rotation.to=new Vector3(0,0,90);
				rotation.style = UITweener.Style.Loop;
				tip_iconItem.SetDimensions (71, 71);
				item_quity.SetDimensions (72, 72);
				item_lightWin.SetDimensions (100, 100);
				item_quity.depth = UI_DEPTH;
				tip_iconItem.depth = UI_DEPTH-1;
				// The glow sits under both the portrait and the frame.
				item_lightWin.depth = UI_DEPTH - 2;
					
				// Both base sprites are turned off, so only the added children show.
				sp_iconItem.enabled=false;
				sp_ball.enabled=false;

				txt_name.text = file.heroName;
				txt_back.text = file.currHeroDec;
				// These are cleared so text from an earlier goods tip does not remain.
				txt_skillDesc.text = string.Empty;
				txt_damageRange.text = string.Empty;

				l_spSprites.Add (item_quity);
				l_spSprites.Add (tip_iconItem);
				l_spSprites.Add (item_lightWin);

				txt_account.text = string.Format (LanguageTools.GetText (1058), count);
			}
		}

	}
}
