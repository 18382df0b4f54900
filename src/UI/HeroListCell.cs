/*
 * Writes a float into a hero list cell's label using float.ToString.
 */
using UnityEngine;

namespace UI
{
    public class HeroListCell : MonoBehaviour
    {
        public UILabel numLabel;

        public void Init(float num)
        {
            numLabel.text = num.ToString();
        }
    }
}
