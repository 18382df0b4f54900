using UnityEngine;
using Chat;

namespace UI
{
	/// <summary>
	/// Pvp shared dialog.
	/// </summary>
	public class PvpSharedDialog : MonoBehaviour
	{
		/// <summary>
		/// The pop alpha.
		/// </summary>
		public TweenAlpha popAlpha;
	
		/// <summary>
		/// The pop scale.
		/// </summary>
		public TweenScale popScale;
		
		private string nickName;
		
		private long pARId;
	
		/// <summary>
		/// Raises the close pvp shared event.
		/// </summary>
		public void OnClosePvpShared ()
		{
			popAlpha.PlayReverse ();
			popScale.PlayReverse ();
		}

		/// <summary>
		/// Open the specified enemyName, myName, PARId.
		/// </summary>
		/// <param name='enemyName'>
		/// Enemy name.
		/// </param>
		/// <param name='myName'>
		/// My name.
		/// </param>
		/// <param name='PARId'>
		/// PA rid.
		/// </param>
		public void Open (string enemyName, string myName, long PARId)
		{
			popAlpha.PlayForward ();
			popScale.PlayForward ();
			this.pARId = PARId;
			// The text is the first name, " vs ", then the second name. For example, "A" and "B"
			// give "A vs B".
			nickName = string.Empty + enemyName + " vs " + myName + string.Empty;
		}

		/// <summary>
		/// Raises the click shared to union event.
		/// </summary>
		public void OnClickSharedToUnion ()
		{
			// CHAT_GROUP carries the share to the guild channel, and CHAT_WORLD to world chat.
			StaticChatCtrl.ChatSharePVP (ChatType.CHAT_GROUP, nickName, pARId);
		}

		/// <summary>
		/// Raises the click shared to world event.
		/// </summary>
		public void OnClickSharedToWorld ()
		{
			StaticChatCtrl.ChatSharePVP (ChatType.CHAT_WORLD, nickName, pARId);
		}
	}
}
