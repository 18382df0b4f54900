using UnityEngine;

namespace UI
{
    public class ExpPillPanel : MonoBehaviour
    {
        public float IDTime;
    }
}
