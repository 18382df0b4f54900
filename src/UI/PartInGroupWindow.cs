/*
 * Window with three tabs (join, check and create). Each tab button activates one of three panels
 * and swaps the SelectedSprite and UnSelectedSprite children on all three buttons. Start wires the
 * click handlers through UIEventListener, fills three localized labels and opens the join tab;
 * Refresh opens it again. Opening the join tab also rebuilds the union list: existing grid
 * children are destroyed, the grid's ࢴ list is cleared, and one UnionListItem is created for each
 * UIUnion in StaticData.cho.cqf.
 */
namespace UI
{
    using System;
    using UnityEngine;

    public class PartInGroupWindow : MonoBehaviour
    {
        //---------------------------------------------------------------//
        /* 申请加入 */
        public GameObject partInButton;

        /* 帮会奖励 */
        public GameObject checkButton;

        /* 创建 */
        public GameObject createButton;

        /* 加入帮会 */
        public GameObject joinTitleLabel;

        /* 贡献 */
        public GameObject contributionLabel;

        /* 加速次数 */
        public GameObject speedUpCountLabel;

        //---------------------------------------------------------------//
        public GameObject checkPanel;
        public GameObject partInPanel;
        public GameObject createPanel;

        //---------------------------------------------------------------//
        public SimpleGrid unionGrid;
        public GameObject unionItemPrefab;

        //---------------------------------------------------------------//
        void Start()
        {
            // Handlers are assigned before the first tab is opened below. The labels use fixed
            // text ids 0x1068, 0x106a and 0x1069.
            UIEventListener.Get(partInButton).ࢉ = this.OnPartInButtonClick;
            UIEventListener.Get(checkButton).ࢉ = this.OnCheckButtonClick;
            UIEventListener.Get(createButton).ࢉ = this.OnCreateButtonClick;
            this.joinTitleLabel.GetComponent<UILabel>().ipn = LanguageTools.GetText(0x1068);
            this.contributionLabel.GetComponent<UILabel>().ipn = LanguageTools.GetText(0x106a);
            this.speedUpCountLabel.GetComponent<UILabel>().ipn = LanguageTools.GetText(0x1069);
            // Opening the join tab here builds the union list the first time the window runs.
            this.OnPartInButtonClick(this.partInButton);
        }

        void Update()
        {

        }

        public void Refresh()
        {
            // Refresh goes through the join tab handler, so it switches back to that tab and
            // rebuilds the list whichever tab was open.
            OnPartInButtonClick(this.partInButton);
        }

        //---------------------------------------------------------------//
        void OnPartInButtonClick(GameObject button)
        {
            this.partInPanel.SetActive(true);
            this.checkPanel.SetActive(false);
            this.createPanel.SetActive(false);
            // Each button needs children named exactly UnSelectedSprite and SelectedSprite;
            // otherwise FindChild returns null and the .gameObject access throws.
            this.partInButton.transform.FindChild("UnSelectedSprite").gameObject.SetActive(false);
            this.partInButton.transform.FindChild("SelectedSprite").gameObject.SetActive(true);
            this.createButton.transform.FindChild("UnSelectedSprite").gameObject.SetActive(true);
            this.createButton.transform.FindChild("SelectedSprite").gameObject.SetActive(false);
            this.checkButton.transform.FindChild("UnSelectedSprite").gameObject.SetActive(true);
            this.checkButton.transform.FindChild("SelectedSprite").gameObject.SetActive(false);
            // Unity's Destroy takes effect at the end of the frame, so the old items are still
            // present while the new ones are added.
            foreach (GameObject obj2 in this.unionGrid.ࢴ)
            {
                GameObject.Destroy(obj2);
            }
            // ࢴ is cleared after the loop rather than inside it, because changing a List while
            // enumerating it throws.
            this.unionGrid.ࢴ.Clear();
            foreach (UIUnion union in StaticData.cho.cqf)
            {
                GameObject obj3 = UnityEngine.Object.Instantiate(this.unionItemPrefab) as GameObject;
                obj3.transform.localScale = Vector3.one;
                obj3.transform.localPosition = Vector3.zero;
                obj3.GetComponent<UnionListItem>().Init(union);
                this.unionGrid.AddChild(obj3);
            }
        }

        void OnCheckButtonClick(GameObject button)
        {
            // Same panel and sprite switching as the join tab, but the union list is left as it
            // was.
            this.partInPanel.SetActive(false);
            this.checkPanel.SetActive(true);
            this.createPanel.SetActive(false);
            this.partInButton.transform.FindChild("UnSelectedSprite").gameObject.SetActive(true);
            this.partInButton.transform.FindChild("SelectedSprite").gameObject.SetActive(false);
            this.createButton.transform.FindChild("UnSelectedSprite").gameObject.SetActive(true);
            this.createButton.transform.FindChild("SelectedSprite").gameObject.SetActive(false);
            this.checkButton.transform.FindChild("UnSelectedSprite").gameObject.SetActive(false);
            this.checkButton.transform.FindChild("SelectedSprite").gameObject.SetActive(true);
        }

        void OnCreateButtonClick(GameObject button)
        {
            // The create tab also leaves the union list untouched.
            this.partInPanel.SetActive(false);
            this.checkPanel.SetActive(false);
            this.createPanel.SetActive(true);
            this.partInButton.transform.FindChild("UnSelectedSprite").gameObject.SetActive(true);
            this.partInButton.transform.FindChild("SelectedSprite").gameObject.SetActive(false);
            this.createButton.transform.FindChild("UnSelectedSprite").gameObject.SetActive(false);
            this.createButton.transform.FindChild("SelectedSprite").gameObject.SetActive(true);
            this.checkButton.transform.FindChild("UnSelectedSprite").gameObject.SetActive(true);
            this.checkButton.transform.FindChild("SelectedSprite").gameObject.SetActive(false);
        }
    }
}
