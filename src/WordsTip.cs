using UnityEngine;

/// <summary>
/// Shows a sprite at a battle character's position and hides its object after showTime seconds;
/// each new call restarts that timer.
/// </summary>
public class WordsTip : MonoBehaviour
{
    public UISprite picture;
    public float showTime = 1f;

    public void ShowPicWord(string spriteName, Battle.BattleCharactor target)
    {
        picture.spriteName = spriteName;
        transform.position = target.transform.position;
        CancelInvoke("Hide");
        Invoke("Hide", showTime);
    }

    void Hide()
    {
        gameObject.SetActive(false);
    }
}
