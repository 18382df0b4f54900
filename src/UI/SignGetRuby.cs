/*
 * Shows the item count of the sign-in entry that signData holds for id.
 */
using UnityEngine;

namespace UI
{
    public class SignGetRuby : MonoBehaviour
    {
        public UILabel txt_count;

        public void Init(int id)
        {
            txt_count.text = "x" + StaticData.signData[id].itemCnt;
        }
    }
}
