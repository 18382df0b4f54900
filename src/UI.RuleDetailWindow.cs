using UnityEngine;

public class RuleDetailWindow : UnityEngine.MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// Hides the rules window without destroying it, so it can be shown again.
    /// </summary>
    public void OnCloseBtnClick()
    {
        this.gameObject.SetActive(false);
    }
}
