/*
 * Shows a list of strings as labels that rise and fade, starting 0.2 s apart. ShowPopupText first
 * calls Clear, which destroys every child of this object, then clones goPopupText under this
 * transform once per string. Each clone's TweenPosition moves it up 100 units over 1 s and
 * destroys it when finished. Its TweenAlpha fades it in over 0.5 s, and that tween's finish
 * handler re-arms it as a 0.5 s fade-out.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// PopupTextController
/// </summary>
public class PopupTextController : MonoBehaviour
{
		public GameObject goPopupText;
		private List<string> listText;
		// Use this for initialization
		void Start ()
		{
	
		}
	
		// Update is called once per frame
		void Update ()
		{
	
		}

		/// <summary>
		/// 清空积累中的文字
		/// </summary>
		public void Clear ()
		{
				// This local list shadows the listText field. Children are gathered first and
				// destroyed in a second pass, so the transform is not enumerated while objects are
				// being destroyed.
				List<GameObject> listText = new List<GameObject> ();
				foreach (Transform goChild in gameObject.transform) {
						listText.Add (goChild.gameObject);
				}
		
				for (int i = 0; i < listText.Count; i++) {
						// Clear destroys every child under this transform, not only the clones
						// this class creates.
						Destroy (listText [i]);
				}
				listText.Clear ();
		}

		/// <summary>
		/// 飘屏指定文字
		/// </summary>
		/// <param name="texts">Texts.</param>
		public void ShowPopupText (List<string> texts)
		{
				Clear ();
				// The caller's list is stored by reference rather than copied.
				listText = texts;
				// Each string starts 0.2 s after the one before it. The third string, for example,
				// waits 0.4 s before it moves or fades.
				float delayTime = 0f;
				for (int i = 0; i < listText.Count; i++) {
						GameObject temptNewText = Instantiate (goPopupText) as GameObject;
						temptNewText.transform.parent = transform;
						temptNewText.transform.localPosition = Vector3.zero;
						temptNewText.transform.localScale = Vector3.one;
						temptNewText.GetComponent<UILabel> ().text = listText [i];

						//向上飘动
						temptNewText.GetComponent<TweenPosition> ().from = new Vector3 (0, 0, 0);
						temptNewText.GetComponent<TweenPosition> ().to = new Vector3 (0, 100, 0);
						temptNewText.GetComponent<TweenPosition> ().delay = delayTime;
						temptNewText.GetComponent<TweenPosition> ().duration = 1;
						// The clone is destroyed when the rise finishes, at delay + 1 s, so no
						// popup outlives its motion.
						EventDelegate.Add (temptNewText.GetComponent<TweenPosition> ().onFinished,
						                   delegate() {
								Destroy (temptNewText);
						}
						);
						
						// Rewinding before enabling makes the tween start from `from` and honour
						// the new delay, even on a reused prefab state.
						temptNewText.GetComponent<TweenPosition> ().ResetToBeginning ();
						temptNewText.GetComponent<TweenPosition> ().enabled = true;
						
						temptNewText.GetComponent<TweenAlpha> ().from = 0f;
						temptNewText.GetComponent<TweenAlpha> ().to = 1;
						temptNewText.GetComponent<TweenAlpha> ().delay = delayTime;
						temptNewText.GetComponent<TweenAlpha> ().duration = 0.5f;
						
						
						// When the fade-in ends at delay + 0.5 s, this handler turns the same
						// tween into a fade-out with no delay. That fade-out ends at delay + 1 s,
						// together with the rise that destroys the clone.
						EventDelegate.Add (temptNewText.GetComponent<TweenAlpha> ().onFinished,
						                   delegate() {
								temptNewText.GetComponent<TweenAlpha> ().from = 1;
								temptNewText.GetComponent<TweenAlpha> ().to = 0;
								temptNewText.GetComponent<TweenAlpha> ().delay = 0;
								temptNewText.GetComponent<TweenAlpha> ().duration = 0.5f;
								temptNewText.GetComponent<TweenAlpha> ().ResetToBeginning ();
								temptNewText.GetComponent<TweenAlpha> ().enabled = true;
						}
						);
				
						temptNewText.GetComponent<TweenAlpha> ().ResetToBeginning ();
						temptNewText.GetComponent<TweenAlpha> ().enabled = true;

						// The delay accumulates across loop passes, so the stagger grows linearly
						// with the index.
						delayTime += 0.2f;
				}
		}
}
