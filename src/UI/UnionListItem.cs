/*
 * One union row. Init stores a UIUnion and fills the icon, name, level, mine count and member
 * count. The join button calls OnPartInButtonClick, which sends an application only once more than
 * 1440 minutes have passed since StaticData.cho.cqh, and otherwise shows how long is left. The
 * server reply updates StaticData.cho's union data and refreshes GroupPage if the current page has
 * one.
 */
namespace UI
{
    using Com.Cyvenex.H1.Communication;
    using NetWork.Layer;
    using System;
    using UnityEngine;

    public class UnionListItem : MonoBehaviour
    {
        //--------------------------------------------------------------//
        /* icon */
        public GameObject iconObject;
        /* 帮会名称 */
        public GameObject nameLabel;
        /* 帮会等级 */
        public GameObject levelLabel;
        /* 领取短矿数 */
        public GameObject mineLabel;
        /* 帮会成员数 */
        public GameObject memberCountLabel;
        /* 保存帮会ID */
        public GameObject unionIdObject;
        public GameObject applyButtonLabel;

        //--------------------------------------------------------------//
        private UIUnion currentUnion;

        /* ------------------------------------------------------------ */
        void Start()
        {
            this.applyButtonLabel.GetComponent<UILabel>().ipn = LanguageTools.GetText(0x106f);
        }

        void Update()
        {

        }

        public void Init(UIUnion union)
        {
            this.currentUnion = union;
            // The icon always uses the frame name UI_hero_kuang_1, with union.kaa as the resource.
            this.iconObject.GetComponent<TemplateIcon>().Init("UI_hero_kuang_1", union.kaa);
            this.nameLabel.GetComponent<UILabel>().ipn = union.cpq;
            // The formatted level text is wrapped in parentheses.
            this.levelLabel.GetComponent<UILabel>().ipn = "(" + string.Format(LanguageTools.GetText(0x106d), union.cpt) + ")";
            this.mineLabel.GetComponent<UILabel>().ipn = union.cpr;
            this.memberCountLabel.GetComponent<UILabel>().ipn = string.Format(LanguageTools.GetText(0x106e), union.cpu);
        }

        public void OnPartInButtonClick()
        {
            // Elapsed time is truncated to whole minutes. With 1000 minutes elapsed the check
            // fails and 440 remain, so the box shows 07 and 20 from 440 / 60 and 440 % 60. Exactly
            // 1440 also fails the check and shows 00 and 00.
            TimeSpan span = (TimeSpan) (ServerTimerTool.ࢰ - StaticData.cho.cqh);
            int num = (int) span.TotalMinutes;
            if (num > 0x5a0)
            {
                UnionData.AskUnionApply((int) this.currentUnion.cpp, new HttpHandler(this.AskUnionApplyCallBack));
            }
            else
            {
                int num2 = 0x5a0 - num;
                int num3 = num2 / 60;
                int num4 = num2 % 60;
                BoxManager.CreateMsgBox(string.Format(LanguageTools.GetText(0x10bd), num3.ToString("00"), num4.ToString("00")));
            }
        }

        void AskUnionApplyCallBack(Packet packet, bool success)
        {
            if (success)
            {
                SCApplyUnion union = (SCApplyUnion) packet.csb;
                // isHaveUion 1 loads unionShow; any other value loads noUnionShow and pops up text
                // 0x108b.
                if (union.isHaveUion == 1)
                {
                    StaticData.cho.SetUnionData(union.unionShow);
                }
                else
                {
                    StaticData.cho.SetUnionData(union.noUnionShow);
                    BoxManager.CreatePopupTextBox(LanguageTools.GetText(0x108b));
                }
                // If the current page has no GroupPage, the union data is still stored but nothing
                // is redrawn.
                if (PageManager.GetInstance().ࣁ.GetComponent<GroupPage>() != null)
                {
                    PageManager.GetInstance().ࣁ.GetComponent<GroupPage>().Refresh();
                }
            }
        }
    }
}
