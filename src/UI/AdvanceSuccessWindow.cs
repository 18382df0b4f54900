/*
 * Fills the advance result panel for one hero. The previous HP and score that are passed in appear
 * beside the hero's current values, and an equipment index adds an icon, a speed line and a
 * description block and enlarges the text background.
 */
using UnityEngine;

namespace UI
{
    /// <summary>
    /// 己方进化成功界面(与星级评分界面兼容合并)
    /// </summary>
    public class AdvanceSuccessWindow : MonoBehaviour
    {
        #region variables
        public GameObject bigHeadIcon;
        public GameObject smallHeadIcon;

        public UILabel preScoreLabel;
        public UILabel nowScoreLabel;

        public UILabel preHPLabel;
        public UILabel nowHPLabel;

        public UILabel spdLabel;
        public UILabel advantageLabel;

        public TemplateIcon newEquipIcon;

        public GameObject textBg;
        #endregion

        #region override
        void Start()
        {
           
        }

        void Update()
        {

        }

        public void Init(UIHero curHero, int newEquipIndex, float prevHP, int prevScore)
        {
            // 大头像
            bigHeadIcon.GetComponent<HeroHeadIcon>().Init(curHero, true, true, false);
            // The small frame sprite is picked by quality minus one; quality 3 gives
            // "UI_hero_kuang_2".
            smallHeadIcon.GetComponent<HeroHeadIcon>().Init("UI_hero_kuang_" + (curHero.quality - 1).ToString(), curHero.type, curHero.grade, curHero.level, false, true, true);
            preHPLabel.text = prevHP.ToString("f0");
            preScoreLabel.text = prevScore.ToString("f0");

            
            // Current HP is equHP plus EquExtraHP. "f0" prints it rounded with no decimals, so
            // 1234.6 shows as 1235.
            float _equHP = curHero.equHP + curHero.EquExtraHP;
            int _equScore = curHero.equScore;
            nowHPLabel.text = _equHP.ToString("f0");
            nowScoreLabel.text = _equScore.ToString();

            // -1 means no new equipment: the extra block is hidden and the background is 452x226.
            // Any other value must be a valid index into AllEquipVO, and the background grows to
            // 452x352.
            if (newEquipIndex == -1)
            {
                newEquipIcon.gameObject.SetActive(false);
                spdLabel.gameObject.SetActive(false);
                advantageLabel.gameObject.SetActive(false);
                textBg.GetComponent<UISprite>().SetDimensions(452, 226);
            }
            else
            {
                textBg.GetComponent<UISprite>().SetDimensions(452, 352);
                newEquipIcon.gameObject.SetActive(false);
                spdLabel.gameObject.SetActive(false);
                advantageLabel.gameObject.SetActive(false);

                newEquipIcon.gameObject.SetActive(true);
                spdLabel.gameObject.SetActive(true);
                advantageLabel.gameObject.SetActive(true);
                string iconName = curHero.AllEquipVO[newEquipIndex].icon;
                newEquipIcon.GetComponent<TemplateIcon>().Init("UI_weapon_kuang_4", iconName);
                // The speed text is language entry 4057 followed by the aspd value.
                spdLabel.text = LanguageTools.GetText(4057) + curHero.AllEquipVO[newEquipIndex].aspd;
                advantageLabel.text = curHero.AllEquipVO[newEquipIndex].disc;
            }
        }
        #endregion
    }
}
