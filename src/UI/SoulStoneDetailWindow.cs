/*
 * Shows the soul stone tied to a hero: its icon, the hero's name, an owned/required count and the
 * copies where it drops. Init(heroId) fills everything, and Start only sets the get-way caption.
 * Clicking an opened copy closes nothing itself but opens the SelectMap2 page on that copy's map.
 */
using UnityEngine;
using System.Collections.Generic;
using Com.Cyvenex.H1.DictEnum;
using Com.Cyvenex.H1.Blo;

namespace UI
{
    public class SoulStoneDetailWindow : MonoBehaviour
    {
        public GameObject soulStoneIcon;
        public GameObject nameLabel;
        public GameObject copyItemReferenceObj;

        /// <summary>
        /// Fixed slots filled in order from the equipment's copyList; copies beyond the slot count
        /// are not shown.
        /// </summary>
        public List<GameObject> copyItemList;

        public GameObject noCopyLabel;
        public GameObject hasCopyLabel;

        public GameObject confirmButton;
        
        public GameObject getWayLabel;

        private int heroId;

        public SoulStoneDetailWindow()
        {
            
        }
        //Use this for initialization
        void Start()
        {
            getWayLabel.GetComponent<UILabel>().text = LanguageTools.GetText(4149);
        }

        // Update is called once per frame
        void Update()
        {

        }

        public void Init(int heroId)
        {
            this.heroId = heroId;
            UIEquipment uiEquipment = UIEquipment.GetEquipById(UIHero.GetHeroById(this.heroId).equipId);
            soulStoneIcon.GetComponent<EquipCraftIcon>().Init(uiEquipment, false, false);
            nameLabel.GetComponent<UILabel>().text = UIHero.GetHeroById(this.heroId).nameString;
            // The required count is levelAdvanceDot at max advance and advanceMaterial otherwise.
            // Only a zero owned count is drawn red: 0 of 10 shows red "0" then green " / 10",
            // while 3 of 10 shows all green "3 / 10".
            if (UIHero.GetHeroById(this.heroId).isMaxAdvance)
            {
                if (uiEquipment.totalCount == 0)
                {
                    copyItemReferenceObj.GetComponent<UILabel>().text = RichTextColorData.GetColoredRichText(uiEquipment.totalCount.ToString(), RichTextColorData.RICH_TEXT_COLOR_DEFINE_RED) + 
                        RichTextColorData.GetColoredRichText(" / " + UIHero.GetHeroById(this.heroId).levelAdvanceDot, RichTextColorData.RICH_TEXT_COLOR_DEFINE_GREEN);
                }
                else
                {
                    copyItemReferenceObj.GetComponent<UILabel>().text = RichTextColorData.GetColoredRichText(uiEquipment.totalCount.ToString() + " / " + UIHero.GetHeroById(this.heroId).levelAdvanceDot
                        , RichTextColorData.RICH_TEXT_COLOR_DEFINE_GREEN);
                }
            }
            else
            {
                if (uiEquipment.totalCount == 0)
                {
                    copyItemReferenceObj.GetComponent<UILabel>().text = RichTextColorData.GetColoredRichText(uiEquipment.totalCount.ToString(), RichTextColorData.RICH_TEXT_COLOR_DEFINE_RED) +
                    RichTextColorData.GetColoredRichText(" / " + UIHero.GetHeroById(this.heroId).advanceMaterial, 
                        RichTextColorData.RICH_TEXT_COLOR_DEFINE_GREEN);
                }else
                {
                    copyItemReferenceObj.GetComponent<UILabel>().text = RichTextColorData.GetColoredRichText(uiEquipment.totalCount.ToString() + " / " +
                    UIHero.GetHeroById(this.heroId).advanceMaterial, RichTextColorData.RICH_TEXT_COLOR_DEFINE_GREEN);
                }
            }
            // Each copy fills the next slot, and the remaining slots are reset with the
            // parameterless Init.
            if (uiEquipment.copyList.Count > 0)
            {
                hasCopyLabel.SetActive(true);
                noCopyLabel.SetActive(false);
                int temCounter = 0;
                foreach (GameObject gameObject in copyItemList)
                {
                    if (uiEquipment.copyList.Count > temCounter)
                    {
                        gameObject.GetComponent<CopyChooseItem>().Init(uiEquipment.copyList[temCounter++], OnItemClick);
                    }
                    else
                    {
                        gameObject.GetComponent<CopyChooseItem>().Init();
                    }
                }
            }
            else
            {
                hasCopyLabel.SetActive(false);
                noCopyLabel.SetActive(true);
            }
        }
        
        private void OnItemClick(GameObject gameObject)
        {
            int copyId = gameObject.GetComponent<CopyChooseItem>().GetCopyId();
            // copyId must be a key of copysDict. Unopened elite or normal copies only show a
            // message.
            if (StaticData.copysDict[copyId].dictSubCopyClass == SubCopyType.ELITE_COPY_UNOPEN
                || StaticData.copysDict[copyId].dictSubCopyClass == SubCopyType.NORMAL_COPY_UNOPEN)
            {
                BoxManager.CreatePopupTextBox(LanguageTools.GetText(4132));
                return;
            }

            string option;
            int copyIndex = StaticData.copysDict[copyId].dictCopyMap.cpIndex;
            // Elite and level copies map to their option kind; any other copy class opens nothing.
            if(StaticData.copysDict[copyId].dictCopyMap.dictCopyClass == CopyType.ELITE)
            {
                option = SelectMap.GetOption(DictClassEnum.EliteCopy, copyIndex, copyId);
            }else if(StaticData.copysDict[copyId].dictCopyMap.dictCopyClass == CopyType.LEVEL)
            {
                option = SelectMap.GetOption(DictClassEnum.NormalCopy, copyIndex, copyId);
            }else
            {
                return;
            }
            
            PageManager.GetInstance().OpenPage("SelectMap2", option);
        }
        
        public void OnCofirmButtonClick()
        {
            // Closes the Page component found on confirmButton.
            confirmButton.GetComponent<Page>().Close();
        }
    }
}
