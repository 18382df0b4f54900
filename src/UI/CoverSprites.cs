/*
 * Has three display modes, and each first activates the overlay. ShowForceWithWord places four
 * mask strips around a hole with the arrow and tip, ShowWithWord shows only the arrow and an
 * optional tip, and ShowFullForce shows the full mask alone. Hide deactivates the overlay.
 */
using UnityEngine;

namespace UI
{
    /// The tutorial overlay: a mask that leaves a hole over the guided target, an arrow, and the tip bubble.
    public class CoverSprites : MonoBehaviour
    {
        /// <summary>
        /// Each strip is centred half of this value beyond the hole's edge. For example, with
        /// rect.y 100, maskTop sits at 1124, so a strip 2048 units tall ends exactly at 100.
        /// </summary>
        const int SCREEN = 2048;

        public GameObject fullMask;
        public UISprite maskTop;
        public UISprite maskBottom;
        public UISprite maskLeft;
        public UISprite maskRight;
        public GameObject arrow;
        public GuideWord word;

        public void ShowForceWithWord(Transform target, bool isUp, Rect rect, string tip, Vector3 offSet, bool stop)
        {
            gameObject.SetActive(true);
            // Moves the overlay onto the target first, so rect and the mask positions are measured
            // from the target.
            transform.position = target.position;
            fullMask.SetActive(false);
            SetMasks(true);
            maskTop.transform.localPosition = new Vector3(0f, rect.y + SCREEN / 2, 0f);
            // rect.y is the hole's top edge and the hole extends down to rect.y - rect.height, so
            // the bottom strip is centred half a screen below that.
            maskBottom.transform.localPosition = new Vector3(0f, rect.y - rect.height - SCREEN / 2, 0f);
            maskLeft.transform.localPosition = new Vector3(rect.x - SCREEN / 2, rect.y - rect.height / 2, 0f);
            maskRight.transform.localPosition = new Vector3(rect.x + rect.width + SCREEN / 2, rect.y - rect.height / 2, 0f);
            // The side strips take the hole's height, so they fill only the band between the top
            // and bottom strips.
            maskLeft.height = maskRight.height = (int)rect.height;
            // When stop is true the arrow is hidden but the masks stay.
            arrow.SetActive(!stop);
            arrow.transform.localPosition = new Vector3(rect.x + rect.width / 2, rect.y - rect.height / 2, 0f);
            ShowWord(tip, isUp, offSet);
        }

        public void ShowWithWord(Vector3 coverOffset, string tip, Vector3 tipOffset, bool isTipOriented, bool isShowTip)
        {
            gameObject.SetActive(true);
            fullMask.SetActive(false);
            SetMasks(false);
            arrow.SetActive(true);
            arrow.transform.localPosition = coverOffset;
            word.gameObject.SetActive(isShowTip);
            if (isShowTip)
            {
                // The tip's offset is measured from the arrow's position.
                ShowWord(tip, isTipOriented, coverOffset + tipOffset);
            }
        }

        public void ShowFullForce()
        {
            gameObject.SetActive(true);
            fullMask.SetActive(true);
            SetMasks(false);
            arrow.SetActive(false);
            word.gameObject.SetActive(false);
        }

        public void Hide()
        {
            gameObject.SetActive(false);
        }

        void ShowWord(string tip, bool isUp, Vector3 offSet)
        {
            word.gameObject.SetActive(true);
            word.transform.localPosition = offSet;
            word.Show(tip, isUp, offSet);
        }

        void SetMasks(bool active)
        {
            maskTop.gameObject.SetActive(active);
            maskBottom.gameObject.SetActive(active);
            maskLeft.gameObject.SetActive(active);
            maskRight.gameObject.SetActive(active);
        }
    }
}
