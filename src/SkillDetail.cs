using UnityEngine;

/// <summary>
/// SkillDetail
/// </summary>
public class SkillDetail : MonoBehaviour
{

		public GameObject skillDetailText;
		public GameObject goTitle;

		// Use this for initialization
		void Start ()
		{

		}

		/// <summary>
		/// Replaces the detail label text; goTitle is not changed here.
		/// </summary>
		public void Init (string text)
		{
				skillDetailText.GetComponent<UILabel> ().text = text;
		}
}
