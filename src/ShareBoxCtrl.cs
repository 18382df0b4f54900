/*
 * Holds a share box's type and shows its text in the content label.
 */
using UnityEngine;

public class ShareBoxCtrl : MonoBehaviour
{
    public enum MomoShareType
    {
        mainData,
        upStar,
    }

    public UILabel content;

    public MomoShareType shareType;

    public void Init(MomoShareType type, string text)
    {
        shareType = type;
        content.text = text;
    }
}
