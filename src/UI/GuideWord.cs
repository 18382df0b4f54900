/*
 * Sets a guide tip's text and picks which pointer label is visible: with isUp the down label is
 * shown and the frame gets a fixed rotation, otherwise the up label is shown and the frame's
 * rotation is reset to identity.
 */
using UnityEngine;
namespace UI
{
    public class GuideWord : MonoBehaviour
    {
        public GameObject labelUp;
        public GameObject labelDown;
        public GameObject frame;
        public GameObject txtTip;
        public void Show(string tip, bool isUp, Vector3 offSet)
        {
            txtTip.GetComponent<UILabel>().text = tip;
            if (isUp)
            {
                labelUp.SetActive(false);
                labelDown.SetActive(true);
                frame.transform.localRotation = new Quaternion(0, 180, 0, 0);
            }
            else
            {
                labelUp.SetActive(true);
                labelDown.SetActive(false);
                frame.transform.localRotation = Quaternion.identity;
            }
        }
    }
}
