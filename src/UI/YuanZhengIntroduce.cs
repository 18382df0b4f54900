/*
 * Opening blanks the labels and plays the tween forward, and the localized text is filled in only
 * once the tween's duration has passed. Closing hides the labels, reverses the tween and
 * deactivates the object after 0.351 seconds.
 */
using UnityEngine;

namespace UI
{
	public class YuanZhengIntroduce : MonoBehaviour
	{
		public UILabel title;
		public UILabel introduce;
		
		public TweenScale openTween;
		
		private void Init()
		{
			// Turns literal backslash-r and backslash-n sequences in the fetched text into real
			// line breaks.
			title.text = LanguageTools.GetText(4500).Replace ("\\r", "\r").Replace ("\\n", "\n");
			introduce.text = LanguageTools.GetText(4501).Replace ("\\r", "\r").Replace ("\\n", "\n");
		}

		public void OpenIntroduce()
		{
			title.gameObject.SetActive(true);
			introduce.gameObject.SetActive(true);
			title.text = string.Empty;
			introduce.text = string.Empty;
			openTween.PlayForward();
			// Invoke finds BeginInit by its name, so renaming that method stops the text from
			// appearing.
			Invoke("BeginInit", openTween.duration);
		}
		
		private void BeginInit()
		{
			Init();
		}

		public void CloseIntroduce()
		{
			title.gameObject.SetActive(false);
			introduce.gameObject.SetActive(false);
			openTween.PlayReverse();
			Invoke("EndCloseIntroduce",0.351f);
		}
		
		private void EndCloseIntroduce()
		{
			gameObject.SetActive(false);
		}
	}
}
