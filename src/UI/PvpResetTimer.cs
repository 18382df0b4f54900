/*
 * Shows a popup offering to clear the arena cooldown for a ruby price and sends request 10110 to
 * clear it. On success it closes the popup, resets the host's cooldown to zero and applies the
 * price to the local ruby count. PvpResult's two handlers have empty bodies.
 */
using UnityEngine;
using NetWork.Layer;
using Com.Cyvenex.H1.Communication;

namespace UI
{
	public class PvpResetTimer : MonoBehaviour
	{
		public UILabel restTime;

		public TweenAlpha boxAlpha;
		public TweenScale boxScale;

		
		public Pvp mPvpHome;
		
		public int costRuby;
		
		public void Init (int rt, Pvp cpvp)
		{
			gameObject.SetActive (true);
			restTime.text = "x" + rt;
			Open ();
			
			mPvpHome = cpvp;
			// Stored as a negative number so that AddRuby in the callback subtracts it. A price of
			// 50 becomes -50.
			costRuby = -rt;
		}
		public void Open ()
		{
			boxScale.PlayForward ();
		}

		public void Close ()
		{
			boxScale.PlayReverse ();
			mPvpHome.mFastPvpCoolingTime = 0;
		}
		
		/// <summary>
		/// Unlike Close, this leaves the host's cooldown value untouched.
		/// </summary>
		public void WithOutClose ()
		{
			boxScale.PlayReverse ();
		}

		public void ResetTimer ()
		{
			CSKillCoolingTime csInfo = new CSKillCoolingTime ();
			csInfo.MCId = 0;
			NetManager.Instance.SendHttp (10110, csInfo, ResetTimerCallback, true);
		}

		public void ResetTimerCallback (Packet msg, bool result)
		{
			if (result) {
				Close ();
				StaticData.mRoleInfo.AddRuby (costRuby);
				// Reset to zero so that a repeated callback changes nothing further.
				costRuby = 0;
			}
		}
	}

	public class PvpResult
	{
		public static void OnPvpOverHandler (object data)
		{
		}

		public static void OnPvpOverHandlerCallback (Packet msg, bool result)
		{
		}
	}

}
