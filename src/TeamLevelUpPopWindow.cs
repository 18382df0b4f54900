/*
 * Shows a popup with the team's values after a level-up and any newly opened features; tapping it
 * opens one new-feature window per feature and then destroys the popup. Start fills the fixed
 * captions with localized text, hooks the click and may play a sound. Init is called by whoever
 * creates the window and fills the value labels and sizes the background. listIds carries the
 * feature ids from Init to the click handler, so Init must run before the mask is tapped for any
 * feature window to appear.
 */
using Battle;
using Com.Cyvenex.H1.Blo;
using System.Collections.Generic;
using System.Text;
using UI;
using UnityEngine;

/// <summary>
/// 战队升级弹出窗
/// </summary>
public class TeamLevelUpPopWindow : MonoBehaviour {
    public UILabel txtTitle;
    public UILabel labelLevelAfter;
    public UILabel labelLevelValueAfter;
    public UILabel labelChallenge;
    public UILabel labelEnergeValueAfter;
    public UILabel labelMaxComradeValueAfter;
    public UILabel lablePackage;
    public UILabel labelCopperCapacityValueAfter;
    public UILabel labelPVP;
    public UILabel labelResourceCapacityValueAfter;
    public UILabel lableEliteRoom;
    public UILabel lableRoom;
    public UILabel titleFunction;
    public UILabel openFunctionValue;
    public GameObject mMask;
    public GameObject MaskBG;
    public AudioClip openWinClip;

    /// <summary>
    /// Feature ids from the last Init that had a non-empty list, replayed by OnMaskBGClick.
    /// </summary>
    List<int> listIds = new List<int>();
	// Use this for initialization
	void Start () {
        txtTitle.text = LanguageTools.GetText(4160);
        labelChallenge.text = LanguageTools.GetText(4250);
        lablePackage.text = LanguageTools.GetText(4251);
        labelResourceCapacityValueAfter.text = LanguageTools.GetText(4162);
        titleFunction.text = LanguageTools.GetText(4252);
        // The click is hooked on mMask, while MaskBG is only resized.
        UIEventListener.Get(mMask).onClick = OnMaskBGClick;
        // The opening clip plays only while the global audio switch is on, at the world origin.
        if (AudioManager.mInstance.AudioOnOffState)
        {
            AudioSource.PlayClipAtPoint(openWinClip, Vector3.zero);
        }
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// 
    /// </summary>
    /// <param name="levelAfter">升级后</param>
    /// <param name="valueLevelAfter">升级后数值</param>
    /// <param name="valueEnergeAfter">体力</param>
    /// <param name="valueMaxComradAfter">体力上限</param>
    /// <param name="valueCopperAfter">铜钱上限</param>
    /// <param name="valuePvp">PVP购买上限</param>
    /// <param name="valueEliteRoom">精英副本购买上限</param>
    /// <param name="valueRoom">副本购买上限</param>
    /// <param name="listFunction">开启功能符号ID List</param>
    public void Init(int levelAfter, int valueLevelAfter, int valueEnergeAfter, int valueMaxComradAfter, int valueCopperAfter, int valuePvp, int valueEliteRoom, int valueRoom, List<int> listFunction)
    {
        labelLevelAfter.text = levelAfter.ToString();
        labelLevelValueAfter.text = valueLevelAfter.ToString();
        labelEnergeValueAfter.text = valueEnergeAfter.ToString();
        labelMaxComradeValueAfter.text = valueMaxComradAfter.ToString();
        labelCopperCapacityValueAfter.text = valueCopperAfter.ToString();
        labelPVP.text = valuePvp.ToString();
        lableEliteRoom.text = valueEliteRoom.ToString();
        lableRoom.text = valueRoom.ToString();
        // Each feature name is followed by a space, so ids [3, 5] give "nameOf3 nameOf5 " with a
        // trailing space.
        if (listFunction.Count > 0)
        {
            listIds.Clear();
            StringBuilder stringFunción = new StringBuilder();
            foreach (var item in listFunction)
            {
                stringFunción.Append( DictUserGuideBlo.GetDictUserGuideByUGId(item).operateName);
                stringFunción.Append(" ");
                listIds.Add(item);
            }
            // The taller 436x232 background leaves room for the feature title and names; the else
            // branch shrinks it to 190 and hides both labels.
            MaskBG.GetComponent<UIWidget>().SetDimensions(436, 232);
            openFunctionValue.gameObject.SetActive(true);
            titleFunction.gameObject.SetActive(true);
            openFunctionValue.text = stringFunción.ToString();
        }
        else
        {
            MaskBG.GetComponent<UIWidget>().SetDimensions(436, 190);
            openFunctionValue.gameObject.SetActive(false);
            titleFunction.gameObject.SetActive(false);
        }
    }

    public void OnMaskBGClick(GameObject go)
    {
        if (listIds.Count > 0)
        {
            foreach (var item in listIds)
            {
                // One window per stored id, in the order the ids were given to Init.
                BoxManager.ShowNewOpenFuncWindow(item);
            }
        }
        Destroy(this.gameObject);
    }
}
