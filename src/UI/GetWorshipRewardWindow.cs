/*
 * Shows the worship reward window by activating its object and writing the reward count into its
 * label.
 */
using UnityEngine;

namespace UI
{
    public class GetWorshipRewardWindow : MonoBehaviour
    {
        public UILabel countLabel;

        public void Show(int count)
        {
            gameObject.SetActive(true);
            countLabel.text = count.ToString();
        }
    }
}
