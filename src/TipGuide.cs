/*
 * Lets guide code set the text of a hint bubble's tip label.
 */
using UnityEngine;

public class TipGuide : MonoBehaviour 
{
    public UILabel txtTip;
    public void SetTip(string tip)
    {
        txtTip.text = tip;
    }
}
