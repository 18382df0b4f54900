/*
 * Shows a popup for one item id with three sections: goods from the item's compound rules, heroes
 * whose quality equipment uses it, and copies where it can be found. DoOpen builds three fresh
 * UIGrid containers. Init then reads the id and quality from gParam, fills three index-keyed
 * dictionaries through InitData, instantiates one icon per entry into each grid and stacks the
 * sections vertically based on their entry counts. HideGameObj records whether every section is
 * empty, and OpenFinish, invoked when the opening tween ends, shows a type-specific message in
 * that case. CloseDetailDelay reverses the tweens, destroys the grids and closes the page after
 * the tween duration.
 */
using System;
using System.Collections.Generic;
using Com.Cyvenex.H1.Blo;
using Com.Cyvenex.H1.DbModel;
using LitJson;
using UI;
using UnityEngine;

namespace UI
{
	public class Details : Page
	{
		/// <summary>
		/// Y coordinate of the top (compound) section; Init places the lower sections below it by
		/// subtracting section heights.
		/// </summary>
		public int XWidth = 300;

		/// <summary>
		/// Width of one grid cell and the unit for all section-height math in Init; CreateGrid also
		/// copies it into each grid's cellWidth.
		/// </summary>
		public int CellWidth = 120;

		[SerializeField]
		private TweenScale ui_TweenS;

		public TweenAlpha ui_TweenA;

		[SerializeField]
		private GameObject _go_Fragment;

		[SerializeField]
		private GameObject _go_Combine;

		[SerializeField]
		private GameObject _go_Copy;

		public GameObject _go_HitState;

		public UILabel _lb_SelfName;

		[SerializeField]
		private BoxCollider _Collider;

		public PortraitIcon _hero_Icon;

		public ItemIcon _item_Icon;

		public CopyItem _copy_Icon;

		private UIGrid _hero_Grid;

		private UIGrid _copy_Grid;

		private UIGrid _fragment_Grid;

		public UIScrollBar _bar;

		[SerializeField]
		private UILabel _lb_fragment;

		[SerializeField]
		private UILabel _lb_copy;

		[SerializeField]
		private UILabel _lb_combine;

		[SerializeField]
		private UISprite _sp_kuang_Item;

		[SerializeField]
		private UISprite _sp_kuang_Copy;

		[SerializeField]
		private UISprite _sp_kuang_Hero;

		public UISprite _sp_kuang;

		public UISprite _sp_kuang_Baozi;

		public UISprite _sp_kuang_Problity;

		/// <summary>
		/// Set by CloseDetailDelay and cleared by OnFinishClose, so close requests made during the
		/// closing tween are ignored.
		/// </summary>
		private bool IsCloseing;

		/// <summary>
		/// Parsed from the "id" parameter in Init, then read by InitData and OpenFinish.
		/// </summary>
		public int itemId;

		[SerializeField]
		private GameObject _go_Shadow;

		public GameObject _go_NoFragment;

		public GameObject _go_NoHero;

		public GameObject _go_NoCopy;

		/// <summary>
		/// True when all three sections are empty; HideGameObj writes it during Init and OpenFinish
		/// reads it.
		/// </summary>
		private bool _allNothave;

		/// <summary>
		/// Lets Init set the three section captions only on the first open of this instance.
		/// </summary>
		private bool IsFirstForText = true;

		/// <summary>
		/// The three dictionaries are keyed by consecutive indexes from 0, which Init relies on
		/// when it reads entries by loop counter.
		/// </summary>
		private Dictionary<int, UIEquipment> _fragmentGrid = new Dictionary<int, UIEquipment>();

		private Dictionary<int, SimpleHeroInfo> _heroGrid = new Dictionary<int, SimpleHeroInfo>();

		private Dictionary<int, CopyData> _copyGrid = new Dictionary<int, CopyData>();

		/// <summary>
		/// Runs on every Init, so clearing first restarts the keys at 0; otherwise Dictionary.Add
		/// would throw on the keys left from the previous open.
		/// </summary>
		private void InitData()
		{
			this._fragmentGrid.Clear();
			this._heroGrid.Clear();
			this._copyGrid.Clear();
			List<DictGoodsCompoundRule> compoundGoodsByGoodsId = DictGoodsBlo.GetCompoundGoodsByGoodsId(this.itemId);
			int num = 0;
			using (List<DictGoodsCompoundRule>.Enumerator enumerator = compoundGoodsByGoodsId.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					DictGoodsCompoundRule current = enumerator.Current;
					this._fragmentGrid.Add(num++, new UIEquipment(DictGoodsBlo.GetGoodById(current.ItemId)));
				}
			}
			num = 0;
			// Each hero entry stores the hero's name in num and the hero's code in Name. Its
			// quality comes from the equipment rule, not from the hero.
			List<DictHeroQualityEquip> heroEquipByGoodsId = DictGoodsBlo.GetHeroEquipByGoodsId(this.itemId);
			foreach (DictHeroQualityEquip current2 in heroEquipByGoodsId)
			{
				UIHero heroById = UIHero.GetHeroById(current2.HeroId);
				SimpleHeroInfo item = default(SimpleHeroInfo);
				item.num = heroById.name;
				item.quality = current2.Quality;
				item.level = heroById.level;
				item.IsDetail = true;
				item.Name = heroById.code;
				this._heroGrid.Add(num++, item);
			}
			num = 0;
			// Copies with limit 1 are skipped, and copies sharing an OriginalCopyId collapse to
			// the first one listed. For ids [a, b] whose copies share an original, only a's copy
			// is kept.
			List<int> copyIds = ItemData.GetItemInfoById(this.itemId).copyIds;
			List<int> list = new List<int>();
			foreach (int current3 in copyIds)
			{
				CopyData copyData = new CopyData(DictCopyBlo.GetCopyById(current3));
				if (copyData.limit != 1 && !list.Contains(copyData.OriginalCopyId))
				{
					list.Add(copyData.OriginalCopyId);
					this._copyGrid.Add(num++, copyData);
				}
			}
		}

		/// <summary>
		/// Must run after CreateGrid, because icons are added to the grids it creates. The frame
		/// sprite prefix depends on equipment type: soul stones get the hero frame and show their
		/// sprite on _sp_kuang_Problity, fragments get the fragment frame, and all other types get
		/// the weapon frame.
		/// </summary>
		public void Init(string ID, string equipQuality, string Equipicon)
		{
			this._go_Shadow.SetActive(true);
			this.itemId = int.Parse(ID);
			UIEquipment equipById = UIEquipment.GetEquipById(this.itemId);
			if (equipById.equipType == EquipmentType.SOUL_STONE)
			{
				this._sp_kuang.spriteName = "UI_hero_kuang_" + equipQuality;
				this._sp_kuang_Baozi.gameObject.SetActive(false);
				this._sp_kuang_Problity.gameObject.SetActive(true);
				this._sp_kuang_Problity.spriteName = equipById.sprite;
			}
			else if (equipById.equipType == EquipmentType.ROULEAU_FRAGMEN || equipById.equipType == EquipmentType.EQUIP_FRAGMEN)
			{
				this._sp_kuang.spriteName = "UI_suipian_kuang_" + equipQuality;
				this._sp_kuang_Problity.gameObject.SetActive(false);
				this._sp_kuang_Baozi.gameObject.SetActive(true);
				this._sp_kuang_Baozi.spriteName = equipById.sprite;
			}
			else
			{
				this._sp_kuang.spriteName = "UI_weapon_kuang_" + equipQuality;
				this._sp_kuang_Problity.gameObject.SetActive(false);
				this._sp_kuang_Baozi.gameObject.SetActive(true);
				this._sp_kuang_Baozi.spriteName = equipById.sprite;
			}
			if (this.IsFirstForText)
			{
				this._lb_fragment.text = LanguageTools.GetText(1014);
				this._lb_fragment.MakePixelPerfect();
				this._lb_copy.text = LanguageTools.GetText(1015);
				this._lb_copy.MakePixelPerfect();
				this._lb_combine.text = LanguageTools.GetText(1016);
				this._lb_combine.MakePixelPerfect();
				this.IsFirstForText = false;
			}
			// Counts are read after InitData fills the dictionaries. num gathers an extra
			// CellWidth for each section whose padded count is odd, which pushes the following
			// sections down.
			this.InitData();
			int count = this._fragmentGrid.Count;
			int count2 = this._heroGrid.Count;
			int count3 = this._copyGrid.Count;
			int num = 0;
			// The compound section is pinned at XWidth; each icon starts at the origin and its
			// grid places it.
			this._go_Combine.gameObject.transform.localPosition = new Vector3(0f, (float)this.XWidth, 0f);
			for (int i = 0; i < count; i++)
			{
				ItemIcon itemIcon = UnityEngine.Object.Instantiate(this._item_Icon) as ItemIcon;
				itemIcon.transform.parent = this._go_Combine.transform;
				itemIcon.transform.localScale = base.gameObject.transform.localScale;
				itemIcon.transform.localPosition = Vector3.zero;
				itemIcon.gameObject.layer = LayerMask.NameToLayer("UI");
				itemIcon.Init("UI_weapon_kuang_" + (int)this._fragmentGrid[i].equipQuality, this._fragmentGrid[i].sprite, false, false);
				itemIcon.SetName(this._fragmentGrid[i].equipName);
				this._fragment_Grid.AddChild(itemIcon.transform);
				TweenScale tweenScale = itemIcon.gameObject.AddComponent<TweenScale>();
				tweenScale.from = Vector3.zero;
				tweenScale.to = Vector3.one * 0.6f;
				tweenScale.duration = 0.01f;
			}
			this._fragment_Grid.enableReposition = true;
			// Layout for the compound section, counting an empty section as 1. With CellWidth 120
			// and 3 entries: num3 = 120*3/2+120 = 300, num4 = 300-120+120 = 300, frame y =
			// -150-60+30 = -180, height 300-60 = 240, and num grows by 120. With 2 entries: num3 =
			// 240, num4 = 120, y = -120, height 120, and num is unchanged.
			int num2 = Mathf.Max(count, 1);
			int num3 = this.CellWidth * num2 / 2 + this.CellWidth;
			int num4 = num3 - this.CellWidth + num2 % 2 * this.CellWidth;
			float num5 = (float)(-(float)num4) * 0.5f - (float)this.CellWidth * 0.5f + (float)(num2 % 2 * this.CellWidth / 4);
			float localPositionY = (float)((num2 != 0) ? num5 : (-(float)this.CellWidth));
			this._sp_kuang_Item.gameObject.transform.localPosition = new Vector3(0f, localPositionY, 0f);
			// Frame height is held at 81 or more before the odd-count half cell is subtracted.
			num4 = Mathf.Clamp(num4, 81, num4);
			this._sp_kuang_Item.SetDimensions(530, num4 - num2 % 2 * this.CellWidth / 2);
			num += num2 % 2 * this.CellWidth;
			// The hero section goes below the compound section. With 3 compound entries and XWidth
			// 300, y = 300-300-120 = -120.
			this._go_Fragment.transform.localPosition = new Vector3(0f, (float)(this.XWidth - num3 - num), 0f);
			for (int j = 0; j < count2; j++)
			{
				PortraitIcon portraitIcon = UnityEngine.Object.Instantiate(this._hero_Icon) as PortraitIcon;
				portraitIcon.transform.parent = this._go_Fragment.transform;
				portraitIcon.transform.localScale = base.gameObject.transform.localScale;
				portraitIcon.transform.localPosition = Vector3.zero;
				portraitIcon.gameObject.layer = LayerMask.NameToLayer("UI");
				// SimpleHeroInfo is a value type (built with default and field assignment), so
				// info is a copy. Swapping num and Name gives PortraitIcon.Init the hero code
				// while the dictionary entry keeps the name for the label below.
				SimpleHeroInfo info = this._heroGrid[j];
				info.IsDetail = true;
				string name = info.Name;
				string num6 = info.num;
				info.num = name;
				portraitIcon.Init(info);
				info.num = num6;
				// Qualities 2-3, 4-6 and 7-10 each get their own color tag with a rising +N suffix
				// after the name; any other quality shows the name alone.
				if (this._heroGrid[j].quality == 2)
				{
					portraitIcon.SetName(string.Concat(new string[]
					{
						"[000000]",
						this._heroGrid[j].num,
						"[-][99ff00] +1[-]"
					}));
				}
				else if (this._heroGrid[j].quality == 3)
				{
					portraitIcon.SetName(string.Concat(new string[]
					{
						"[000000]",
						this._heroGrid[j].num,
						"[-][99ff00] +2[-]"
					}));
				}
				else if (this._heroGrid[j].quality == 4)
				{
					portraitIcon.SetName(string.Concat(new string[]
					{
						"[000000]",
						this._heroGrid[j].num,
						"[-][66ffff] +1[-]"
					}));
				}
				else if (this._heroGrid[j].quality == 5)
				{
					portraitIcon.SetName(string.Concat(new string[]
					{
						"[000000]",
						this._heroGrid[j].num,
						"[-][66ffff] +2[-]"
					}));
				}
				else if (this._heroGrid[j].quality == 6)
				{
					portraitIcon.SetName(string.Concat(new string[]
					{
						"[000000]",
						this._heroGrid[j].num,
						"[-][66ffff] +3[-]"
					}));
				}
				else if (this._heroGrid[j].quality == 7)
				{
					portraitIcon.SetName(string.Concat(new string[]
					{
						"[000000]",
						this._heroGrid[j].num,
						"[-][6666ff] +1[-]"
					}));
				}
				else if (this._heroGrid[j].quality == 8)
				{
					portraitIcon.SetName(string.Concat(new string[]
					{
						"[000000]",
						this._heroGrid[j].num,
						"[-][6666ff] +2[-]"
					}));
				}
				else if (this._heroGrid[j].quality == 9)
				{
					portraitIcon.SetName(string.Concat(new string[]
					{
						"[000000]",
						this._heroGrid[j].num,
						"[-][6666ff] +3[-]"
					}));
				}
				else if (this._heroGrid[j].quality == 10)
				{
					portraitIcon.SetName(string.Concat(new string[]
					{
						"[000000]",
						this._heroGrid[j].num,
						"[-][6666ff] +4[-]"
					}));
				}
				else
				{
					portraitIcon.SetName("[000000]" + this._heroGrid[j].num);
				}
				this._hero_Grid.AddChild(portraitIcon.transform);
				TweenScale tweenScale2 = portraitIcon.gameObject.AddComponent<TweenScale>();
				tweenScale2.from = Vector3.zero;
				tweenScale2.to = Vector3.one * 0.5f;
				tweenScale2.duration = 0.01f;
				portraitIcon.gameObject.SetActive(true);
			}
			this._hero_Grid.enableReposition = true;
			// Same layout formula as the compound section, applied to the hero count.
			int num7 = Mathf.Max(count2, 1);
			int num8 = this.CellWidth * num7 / 2 + this.CellWidth;
			int num9 = num8 - this.CellWidth + num7 % 2 * this.CellWidth;
			float num10 = (float)(-(float)num9) * 0.5f - (float)this.CellWidth * 0.5f + (float)(num7 % 2 * this.CellWidth / 4);
			float localPositionY2 = (float)((num7 != 0) ? num10 : (-(float)this.CellWidth));
			this._sp_kuang_Hero.gameObject.transform.localPosition = new Vector3(0f, localPositionY2, 0f);
			num9 = Mathf.Clamp(num9, 81, num9);
			this._sp_kuang_Hero.SetDimensions(530, num9 - num7 % 2 * this.CellWidth / 2);
			num += num7 % 2 * this.CellWidth;
			// The copy section sits below both earlier sections, subtracting both of their heights
			// and the accumulated odd-count offsets.
			this._go_Copy.transform.localPosition = new Vector3(0f, (float)(this.XWidth - num3 - num8 - num), 0f);
			for (int k = 0; k < count3; k++)
			{
				CopyItem copyItem = UnityEngine.Object.Instantiate(this._copy_Icon) as CopyItem;
				copyItem.transform.parent = this._go_Copy.transform;
				copyItem.transform.localScale = base.gameObject.transform.localScale;
				copyItem.transform.localPosition = Vector3.zero;
				copyItem.gameObject.layer = LayerMask.NameToLayer("UI");
				Debug.Log("Level Copy Icon " + this._copyGrid[k].CopyIconId);
				Debug.Log("Copy Limits " + this._copyGrid[k].limit);
				// Copies with limit 3 get an extra localized note in parentheses after the name.
				if (this._copyGrid[k].limit == 3)
				{
					copyItem.Init(this._copyGrid[k].CopyIconId, string.Concat(new string[]
					{
						"[000000]",
						this._copyGrid[k].CopyName,
						"[-][ff0000] (",
						LanguageTools.GetText(2002),
						")[-]"
					}));
				}
				else
				{
					copyItem.Init(this._copyGrid[k].CopyIconId, "[000000]" + this._copyGrid[k].CopyName + "[-]");
				}
				this._copy_Grid.AddChild(copyItem.transform);
				TweenScale tweenScale3 = copyItem.gameObject.AddComponent<TweenScale>();
				tweenScale3.from = Vector3.zero;
				tweenScale3.to = Vector3.one * 0.5f;
				tweenScale3.duration = 0.01f;
			}
			this._copy_Grid.enableReposition = true;
			// Same layout formula again, for the copy count; nothing is placed below this section.
			int num11 = Mathf.Max(count3, 1);
			int num12 = this.CellWidth * num11 / 2 + this.CellWidth;
			int num13 = num12 - this.CellWidth + num11 % 2 * this.CellWidth;
			float num14 = (float)(-(float)num13) * 0.5f - (float)this.CellWidth * 0.5f + (float)(num11 % 2 * this.CellWidth / 4);
			float localPositionY3 = (float)((num11 != 0) ? num14 : (-(float)this.CellWidth));
			this._sp_kuang_Copy.gameObject.transform.localPosition = new Vector3(0f, localPositionY3, 0f);
			num13 = Mathf.Clamp(num13, 81, num13);
			this._sp_kuang_Copy.SetDimensions(530, num13 - num11 % 2 * this.CellWidth / 2);
			this.HideGameObj();
		}

		/// <summary>
		/// Each of the three objects is active exactly when its section has entries. When there are
		/// compound and copy entries but no heroes, the copy object takes the hero object's
		/// position.
		/// </summary>
		private void HideGameObj()
		{
			int count = this._fragmentGrid.Count;
			int count2 = this._heroGrid.Count;
			int count3 = this._copyGrid.Count;
			this._go_NoFragment.SetActive(count != 0);
			this._go_NoHero.SetActive(count2 != 0);
			this._go_NoCopy.SetActive(count3 != 0);
			if (count != 0 && count3 != 0 && count2 == 0)
			{
				this._go_NoCopy.transform.localPosition = this._go_NoHero.transform.localPosition;
			}
			if (count == 0 && count2 == 0 && count3 == 0)
			{
				this._allNothave = true;
			}
			else
			{
				this._allNothave = false;
			}
		}

		/// <summary>
		/// Unity defers Destroy until the end of the frame, so the SetActive calls that follow
		/// still reach the grid objects and hide them at once. OnFinishClose runs after the scale
		/// tween's duration.
		/// </summary>
		public void CloseDetailDelay()
		{
			if (this.IsCloseing)
			{
				return;
			}
			this.IsCloseing = true;
			this.ui_TweenS.PlayReverse();
			this.ui_TweenA.PlayReverse();
			UnityEngine.Object.Destroy(this._fragment_Grid.gameObject);
			UnityEngine.Object.Destroy(this._hero_Grid.gameObject);
			UnityEngine.Object.Destroy(this._copy_Grid.gameObject);
			this._fragment_Grid.gameObject.SetActive(false);
			this._hero_Grid.gameObject.SetActive(false);
			this._copy_Grid.gameObject.SetActive(false);
			base.Invoke("OnFinishClose", this.ui_TweenS.duration);
			this._go_Shadow.SetActive(false);
		}

		/// <summary>
		/// Builds three empty UIGrid objects at (-200, -100) under their section roots, each with
		/// two cells per line, 240-unit rows and a top-left pivot. The fragment grid lives under
		/// _go_Combine and the hero grid under _go_Fragment, matching where Init parents their
		/// icons.
		/// </summary>
		private void CreateGrid()
		{
			GameObject gameObject = new GameObject();
			gameObject.transform.parent = this._go_Copy.transform;
			gameObject.transform.localPosition = new Vector3(-200f, -100f, 0f);
			gameObject.transform.localScale = Vector3.one;
			gameObject.layer = LayerMask.NameToLayer("UI");
			gameObject.name = "Grid";
			this._copy_Grid = gameObject.AddComponent<UIGrid>();
			this._copy_Grid.maxPerLine = 2;
			this._copy_Grid.cellWidth = (float)this.CellWidth;
			this._copy_Grid.cellHeight = 240f;
			this._copy_Grid.arrangement = UIGrid.Arrangement.Horizontal;
			this._copy_Grid.pivot = UIWidget.Pivot.TopLeft;
			GameObject gameObject2 = new GameObject();
			gameObject2.transform.parent = this._go_Combine.transform;
			gameObject2.transform.localPosition = new Vector3(-200f, -100f, 0f);
			gameObject2.transform.localScale = Vector3.one;
			gameObject2.layer = LayerMask.NameToLayer("UI");
			gameObject2.name = "Crid";
			this._fragment_Grid = gameObject2.AddComponent<UIGrid>();
			this._fragment_Grid.maxPerLine = 2;
			this._fragment_Grid.cellWidth = (float)this.CellWidth;
			this._fragment_Grid.cellHeight = 240f;
			this._fragment_Grid.arrangement = UIGrid.Arrangement.Horizontal;
			this._fragment_Grid.pivot = UIWidget.Pivot.TopLeft;
			GameObject gameObject3 = new GameObject();
			gameObject3.transform.parent = this._go_Fragment.transform;
			gameObject3.transform.localPosition = new Vector3(-200f, -100f, 0f);
			gameObject3.transform.localScale = Vector3.one;
			gameObject3.layer = LayerMask.NameToLayer("UI");
			gameObject3.name = "Grid";
			this._hero_Grid = gameObject3.AddComponent<UIGrid>();
			this._hero_Grid.maxPerLine = 2;
			this._hero_Grid.cellWidth = (float)this.CellWidth;
			this._hero_Grid.cellHeight = 240f;
			this._hero_Grid.arrangement = UIGrid.Arrangement.Horizontal;
			this._hero_Grid.pivot = UIWidget.Pivot.TopLeft;
		}

		/// <summary>
		/// Order matters: grids are created before Init fills them, and OpenFinish is scheduled for
		/// when the opening scale tween ends.
		/// </summary>
		protected override void DoOpen()
		{
			this.CreateGrid();
			this._bar.barValue = 0f;
			this._go_HitState.SetActive(false);
			this.Init(base.gParam["id"], base.gParam["quality"], base.gParam["icon"]);
			this.ui_TweenS.PlayForward();
			this.ui_TweenA.PlayForward();
			base.Invoke("OpenFinish", this.ui_TweenS.duration);
		}

		/// <summary>
		/// Acts only when every section is empty. The message is chosen by the item's equipment
		/// type, with text 1234 for any type not listed.
		/// </summary>
		private void OpenFinish()
		{
			if (this._allNothave)
			{
				this._go_HitState.SetActive(true);
				UIEquipment equipById = UIEquipment.GetEquipById(this.itemId);
				if (equipById.equipType == EquipmentType.SOUL_STONE)
				{
					this._lb_SelfName.text = LanguageTools.GetText(1229);
				}
				else if (equipById.equipType == EquipmentType.EXP_WATER)
				{
					this._lb_SelfName.text = LanguageTools.GetText(1230);
				}
				else if (equipById.equipType == EquipmentType.SWEEP_ROULEAU)
				{
					this._lb_SelfName.text = LanguageTools.GetText(1231);
				}
				else if (equipById.equipType == EquipmentType.ENCHANTING)
				{
					this._lb_SelfName.text = LanguageTools.GetText(1232);
				}
				else if (equipById.equipType == EquipmentType.ONLY_SELL)
				{
					this._lb_SelfName.text = LanguageTools.GetText(1233);
				}
				else
				{
					this._lb_SelfName.text = LanguageTools.GetText(1234);
				}
			}
		}

		/// <summary>
		/// Destroys any grids left from the previous open, so that CreateGrid in DoOpen does not
		/// leave old grids and icons under the section roots.
		/// </summary>
		public override void DoReopen()
		{
			base.DoReopen();
			if (this._fragment_Grid != null)
			{
				UnityEngine.Object.Destroy(this._fragment_Grid.gameObject);
				this._fragment_Grid.gameObject.SetActive(false);
			}
			if (this._hero_Grid != null)
			{
				UnityEngine.Object.Destroy(this._hero_Grid.gameObject);
				this._hero_Grid.gameObject.SetActive(false);
			}
			if (this._copy_Grid != null)
			{
				UnityEngine.Object.Destroy(this._copy_Grid.gameObject);
				this._copy_Grid.gameObject.SetActive(false);
			}
			this.DoOpen();
		}

		/// <summary>
		/// Completes CloseDetailDelay; clearing the flag afterwards allows the next close.
		/// </summary>
		public void OnFinishClose()
		{
			this.Close();
			this.IsCloseing = false;
		}
	}
}
