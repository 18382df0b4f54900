/*
 * One entry of the copy choice list. Init with an id fills the label and background sprite from
 * StaticData.EliteFuBenInfo and stores a click callback. The empty Init hides both and resets the
 * id to -1, and clicks reach the callback only while an id is set.
 */
using UnityEngine;

namespace UI
{
    /// <summary>
    /// 副本选择 单独副本项脚本
    /// </summary>
    public class CopyChooseItem : MonoBehaviour 
    {
        #region var
        /// <summary>
        /// 背景图片
        /// </summary>
        public GameObject bSprite = null;               
        /// <summary>
        /// 副本描述
        /// </summary>
        public UILabel fubenInfoLabel = null;           
        /// <summary>
        /// 点击回调
        /// </summary>
        public UIEventListener.VoidDelegate           onClick;
        
        /// <summary>
        /// 副本ID
        /// </summary>
        private int _copyId = -1;                       
        #endregion
        #region functions
        void Start(){
             
        }

        void Update()
        {
            
        }

        /// <summary>
        /// 清空显示
        /// </summary>
        public void Init()
        {
            _copyId = -1;
            bSprite.SetActive(false);
            fubenInfoLabel.gameObject.SetActive(false);
        }

        /// <summary>
        /// 根据数据初始化
        /// </summary>
        /// <param name="copyId"></param>
        public void Init( int copyId, UIEventListener.VoidDelegate onClick)
        {
            _copyId = copyId;
            this.onClick = onClick;

            CopyData copyData = StaticData.EliteFuBenInfo[copyId];
            string info = string.Empty;
            info += string.Format(LanguageTools.GetText(4058), copyData.mapCfgData.copyName);
            if (copyData.mapCfgData.copyType == CopyType.ELITE)
            {
                // For elite copies, an unopened copy shows text 4133 after label 4059, and an
                // opened one shows used entries over the total; enterCnt 3 with nLeftTimes 1 gives
                // " (2/3)". Other copy types just end the first line.
                if (copyData.subCopyType == SubCopyType.ELITE_COPY_UNOPEN
                    || copyData.subCopyType == SubCopyType.NORMAL_COPY_UNOPEN)
                {
                    info += "  "+ LanguageTools.GetText(4059) + " " +LanguageTools.GetText (4133)+"\n";
                }
                else
                { 
                 info += "  " + LanguageTools.GetText(4059) + " (" + (copyData.enterCnt - copyData.nLeftTimes) + "/" + copyData.enterCnt + ")\n"; 
                }

            }
            else
            {
                info += "\n";
            }
            // The copy description follows the header line.
            info += copyData.atw; //简介
            fubenInfoLabel.text = info;
            bSprite.GetComponent<UISprite>().spriteName = copyData.aub; //图片
            bSprite.SetActive(true);
            fubenInfoLabel.gameObject.SetActive(true);
        }

        /// <summary>
        /// 取得副本ID
        /// </summary>
        /// <returns></returns>
        public int GetCopyId()
        {
            return _copyId;
        }

        void OnClick()
        {
            // Items cleared by the empty Init have id -1 and ignore clicks, so onClick only needs
            // to be set by the data Init.
            if (_copyId != -1)
            {
                onClick(gameObject);
            }
        }
        #endregion
    }
}
