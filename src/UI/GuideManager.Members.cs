/*
 * Adds fields and extra property names to GuideManager; many of the names read guildCoverPanel,
 * guideEquipIndex, senderMessages or mWaitSeeGuideEmployRemind, so each group shows one value. The
 * three-argument ShowGuide calls the five-argument overload with false and true as the last two
 * arguments.
 */
using UnityEngine;

namespace UI
{
    public partial class GuideManager
    {
        // The atlas of the guide's portrait (NewHandGuideGirl).
        const string GIRL_ATLAS = "GuideGirl";

        /// <summary>
        /// Returns the same object as the static Instance property; no second instance is kept
        /// here.
        /// </summary>
        public static GuideManager _mInstance { get { return Instance; } }
        public static GuideManager ࡼ { get { return Instance; } }

        public GameObject guildCoverPanel;
        public GameObject ࡡ { get { return guildCoverPanel; } }
        /// <summary>
        /// Read-only, so the step changes only through writes to guideEquipIndex.
        /// </summary>
        public int m_iCurGuildStep { get { return guideEquipIndex; } }
        public int guideEquipIndex;
        public int senderMessages;
        public bool canAdvanceGuide;
        public bool forceChooseHeroGuildFlag;
        public bool IsPriority;
        public bool isEnable;
        public bool isQuitSystemFouceActive;
        public bool mCouldDrag;
        public bool mWaitSeeGuideEmployRemind;
        public bool gxm { get { return mWaitSeeGuideEmployRemind; } set { mWaitSeeGuideEmployRemind = value; } }

        /// <summary>
        /// Three more names for guildCoverPanel. None has a setter, so the panel is assigned only
        /// through the field.
        /// </summary>
        public GameObject guideSourceMaskPanel { get { return guildCoverPanel; } }
        public GameObject mRootTrans { get { return guildCoverPanel; } }
        public GameObject tab_1 { get { return guildCoverPanel; } }
        public int _mGuildId { get { return senderMessages; } }

        public void ShowGuide(Vector3 coverOffset, string tip, Vector3 tipOffset)
        {
            ShowGuide(coverOffset, tip, tipOffset, false, true);
        }
    }
}
