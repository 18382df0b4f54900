/*
 * Sets up to three account buttons from the SDK type number. OnEnable shows the comment panel only
 * when the comment flag is off, then calls SetLabel, SetLabel2 and SetLabel3 with per-type text
 * ids. Each of those can hide its button again while the flag is on. The click handlers call the
 * SDK or open the share box, also chosen by the SDK type.
 */
using UnityEngine;

public class UserCenterCtrl : MonoBehaviour
{
	public GameObject pnlCom;
	public GameObject userCenterBtn;
	public UILabel labelUserCenter;
	public GameObject feedbackBtn;
	public UILabel labelFeedback;
	public GameObject socialBtn;
	public UILabel labelSocial;
	
	private void OnEnable ()
	{
		if (AppStoreCtrl.CommentOpen == true) {
			pnlCom.SetActive (false);
		}
		else {
			pnlCom.SetActive (true);
		}

		// Types not listed hide all three buttons. Listed types that skip SetLabel2 or SetLabel3
		// leave those buttons in whatever state they already had.
		switch (SDKTools.sdkType) {
		case 43:
			SetLabel (2855);
			break;
		case 44:
		case 13:
		case 15:
		case 16:
			SetLabel (2856);
			break;
		case 42:
		case 1:
			SetLabel (2862);
			SetLabel2 (2650);
			break;
		case 2:
			SetLabel (2861);
			SetLabel2 (2862);
			SetLabel3 (2650);
			break;
		case 48:
		case 49:
			SetLabel (2856);
			break;
		default:
			userCenterBtn.SetActive (false);
			feedbackBtn.SetActive (false);
			socialBtn.SetActive (false);
			break;
		}
	}

	private void SetLabel (int id)
	{
		// With the comment flag on, type 1 shows text 2860 unless MomoCenterShow is set, and type
		// 49 hides the button. In every other case the button shows the text for the given id.
		if (SDKTools.sdkType == 1 && AppStoreCtrl.CommentOpen == true) {
			if (AppStoreCtrl.MomoCenterShow == true) {
				userCenterBtn.SetActive (false);
			}
			else {
				userCenterBtn.SetActive (true);
				labelUserCenter.text = LanguageTools.GetText (2860);
			}
		} else if (SDKTools.sdkType == 49 && AppStoreCtrl.CommentOpen == true) {
			userCenterBtn.SetActive (false);
		}else {
			userCenterBtn.SetActive (true);
			labelUserCenter.text = LanguageTools.GetText (id);
		}
	}

	public void CallUserCenter ()
	{
		// Only types 2 and 48 act on this click; every other type ignores it.
		if (SDKTools.sdkType == 2) {
			SDKTools.Call ("restart");
			Debug.Log("aaaaaaaaa will call sdk restart");
		}else if (SDKTools.sdkType == 48) {
			SDKTools.Call("goUserCenter");
		}
	}

	private void SetLabel2 (int id)
	{
		if (AppStoreCtrl.CommentOpen != true)
		{
			feedbackBtn.SetActive (true);
			labelFeedback.text = LanguageTools.GetText (id);
		} else {
			feedbackBtn.SetActive (false);
		}
	}

	public void OpenMomoFaq ()
	{
		if (SDKTools.sdkType == 2) {
			SDKTools.Call ("feedbackUI");
		}
	}
	
	private void SetLabel3 (int id)
	{
		if (AppStoreCtrl.CommentOpen != true) {
			socialBtn.SetActive (true);
			labelSocial.text = LanguageTools.GetText (id);
		} else {
			socialBtn.SetActive (false);
		}
	}

	public void Btn3Func ()
	{
		// Types 42, 2 and 1 open the share box; every other type restarts through the SDK.
		if (SDKTools.sdkType == 42 || SDKTools.sdkType == 2 || SDKTools.sdkType == 1) {
			BoxManager.MomoShare (ShareBoxCtrl.MomoShareType.mainData, string.Empty);
		}else {
			SDKTools.restart();
		}
	}
}
