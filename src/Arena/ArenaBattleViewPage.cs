/*
 * Shows and hides the arena battle view panel, and forwards per-frame time and left/right paging
 * to an ArenaBattleViewCtrl. Show takes the controller from arenaPage, builds a fresh
 * ArenaBattleViewCtrl around this page on every call, and activates the object. Hide asks that
 * helper to clean its items before deactivating. Update passes Time.deltaTime on only once Show
 * has created the helper.
 */
using UnityEngine;
using Com.Cyvenex.H1.Model;
using Arena;
using Com.Cyvenex.H1.Communication;
using Cyvenex.H1;
using UI;
namespace Arena
{
    public partial class ArenaBattleViewPage : MonoBehaviour
    {
        public ArenaPage arenaPage;
        public UILabel Label_Round;//轮次
        public Transform tran;
        public Transform itemTran;

        public GameObject ScrollBarLeft;
        public GameObject ScrollBarRight;
        public GameObject ScrollBarBg;

        public UILabel Label_Time;//时间
        public UILabel Label_Pop;//气势
        public UILabel Label_Rank;//排名

        private int _currentGroup = 0;//当前的组下标
        private bool _initialized = false;
        public ArenaController arenaController;
        private ArenaBattleViewCtrl arenaBattleViewCtrl;

        public void Init()
        {
            Show();
        }

        /// <summary>
        /// 显示吴林大会玩家界面 
        /// </summary>
        /// <param name="result"></param>
        public void Show(bool result = false)
        {
            arenaController = arenaPage.arenaController;
            arenaBattleViewCtrl = new ArenaBattleViewCtrl(this);

            gameObject.SetActive(true);
            if (!result)
            {
                // When result is false the scroll panel is reset. Moving it up by 72 while setting
                // the clip offset to -72 keeps the clip window in place and brings the content
                // back to its start position.
                UIPanel uip = tran.parent.GetComponent<UIPanel>();
                if (uip != null)
                {
                    uip.transform.localPosition = new Vector3(-143f, 72f, 0f);
                    uip.clipOffset = new Vector2(0f, -72f);
                }
            }
        }

        public void Hide()
        {
            if (arenaBattleViewCtrl != null)
            {
                arenaBattleViewCtrl.CleanItems();
            }
            gameObject.SetActive(false);
        }

        void Update()
        {
            if (arenaBattleViewCtrl != null)
            {
                arenaBattleViewCtrl.Update(Time.deltaTime);
            }
        }

        /// <summary>
        /// Requires Show to have run, since the helper it pages through is created there.
        /// </summary>
        public void BtnLeft()
        {
            arenaBattleViewCtrl.ChangeViewLeft();
        }

        public void BtnRight()
        {
            arenaBattleViewCtrl.ChangeViewRight();
        }
    }
}
