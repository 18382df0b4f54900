/*
 * Once the up button is pressed, repeatedly sends skill-upgrade requests, each time for the first
 * unlocked, non-max skill of any hero whose skillType is not 1. A skill gets 80 sends before it is
 * flagged max level and skipped, and sending stops when no such skill remains.
 */
namespace UI
{
	using UnityEngine;
	using NetWork.Layer;
	using Com.Cyvenex.H1.Communication;

	public class SkillUpTest : MonoBehaviour
	{
		private bool isRunning;
		private float timer;
		private HTTPManager httpManager;
		private UIHero curHero;
		/// <summary>
		/// Static, so the count is shared across instances; it resets to zero whenever a skill
		/// reaches its limit.
		/// </summary>
		private static int sendCount;
		private int curSkillType = -1;

		void FixedUpdate()
		{
			if (isRunning)
			{
				timer += Time.fixedDeltaTime;
				// With a fixedDeltaTime of 0.02, the first step leaves timer equal to 0.02, not
				// above it, so a request goes out every second step.
				if (timer > 0.02f)
				{
					timer = 0f;
					CSUpgradeHeroSkill request = new CSUpgradeHeroSkill();
					// GetIHSID has to run before Send because it creates httpManager on first use.
					long id = GetIHSID();
					if (id == -1L)
					{
						isRunning = false;
						Debug.Log("DONE!!!!");
						return;
					}
					request.IHSId = id;
					httpManager.Send(10036, request, new HttpHandler(CallBack));
					Debug.Log("Send IHSID:" + request.IHSId + " TIME:" + sendCount);
				}
			}
		}

		private long GetIHSID()
		{
			if (httpManager == null)
			{
				httpManager = new HTTPManager();
				httpManager.SetServerUrl(StaticData.serverUrl);
			}
			foreach (UIHero hero in UIHero.GetAllHeroData())
			{
				foreach (UIHeroSkill skill in hero.skillList)
				{
					if (skill == null || !skill.isUnlocked)
						continue;
					if (skill.skillType == 1)
						continue;
					if (skill.isMaxLevel)
						continue;
					if (sendCount < 80)
					{
						sendCount++;
						curHero = hero;
						curSkillType = skill.skillType;
						return skill.IHSId;
					}
					// Reached on the 81st visit to a skill: the skill is flagged max, and the
					// counter resets so the next eligible skill gets its own 80 sends.
					skill.isMaxLevel = true;
					sendCount = 0;
				}
			}
			Debug.Log("Done!");
			return -1L;
		}

		void OnGUI()
		{
			if (GUI.Button(new Rect(0, 0, 50, 50), "up"))
			{
				isRunning = true;
			}
		}

		private void CallBack(Packet packet, bool success)
		{
		}
	}
}
