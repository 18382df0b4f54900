/*
 * Loads an arena battle report by id with request 10102 and turns the reply into a battle view.
 * Each reply's hero data is rebuilt into UIHero objects for both sides, the report's random seed
 * is stored, and left and right player info is filled in StaticData.mPvpReplayData before
 * switching to battle. The static entry stores a view type that its callback uses to swap sides.
 * The instance entry decides orientation from whether the local player was the attacker.
 */
using UnityEngine;
using Com.Cyvenex.H1.Communication.DbModel;
using NetWork.Layer;
using System.Collections.Generic;
using Com.Cyvenex.H1.Communication;
using Com.Cyvenex.H1.Blo;
using Com.Cyvenex.H1.DbModel;
using InstPlayerHero = Com.Cyvenex.H1.DbModel.InstPlayerHero;
using InstHeroEquip = Com.Cyvenex.H1.DbModel.InstHeroEquip;
using InstHeroSkill = Com.Cyvenex.H1.DbModel.InstHeroSkill;

namespace UI
{
	public class PvpReplay : MonoBehaviour
	{
		public enum ViewType
		{
			ACTIVE_VIEW,
			PASSIVE_VIEW
		}

		/// <summary>
		/// Written by ChatPvpReplay and read later in its callback. Because it is static, a second
		/// request sent before the first reply arrives changes the view used for both.
		/// </summary>
		public static PvpReplay.ViewType mViewType;
		
		
		public static void ChatPvpReplay (long pARId, PvpReplay.ViewType viewType)
		{
			mViewType = viewType;
			CSLookArenaAttackReport cSPvpReplay = new CSLookArenaAttackReport ();
			cSPvpReplay.pARId = pARId;
			NetManager.Instance.SendHttp (10102, cSPvpReplay, OnChatPvpReplayCallback, true);
		}
		
		public static void OnChatPvpReplayCallback (Packet msg, bool result)
		{
			if (result) {
				SCLookArenaAttackReport msgInfo = (SCLookArenaAttackReport)msg.csb;
				PlayerFightingObj attackerInfo = msgInfo.playerArenReports.AttackObject;
				PlayerFightingObj defenseInfo = msgInfo.playerArenReports.AttackedObject;
				InstPlayerArenReport arenReportInfo = msgInfo.playerArenReports.playerArenReports;
				List<UIHero> attackers = new List<UIHero> ();
				// The lists are filled crosswise: the defender's heroInfos fill attackers and the
				// attacker's heroInfos fill defensers. OnSendReplayCallback does the same, so
				// SetPvpReplayData receives them in this arrangement from both paths.
				List<HeroInfo> heroesArt = defenseInfo.heroInfos;
				List<UIHero> defensers = new List<UIHero> ();
				List<HeroInfo> heroesDef = attackerInfo.heroInfos;
				
				foreach (HeroInfo hInfo in heroesDef) {
					// Each hero starts from the dictionary entry for its id, then gets its
					// instance data, every equip and every skill. RefreshHeroAttribute comes last,
					// so the computed attributes include all of them.
					InstPlayerHero instPlayerHero = ProtoToModel.toInstPlayerHero (hInfo.instPlayerHeros);
					List<InstHeroEquip> equipList = ProtoToModel.toInstHeroEquips (hInfo.instHeroEquips);
					List<InstHeroSkill> skillList = ProtoToModel.toInstHeroSkills (hInfo.instHeroSkills);
					
					UIHero tmpHero = new UIHero (DictHeroDataBlo.GetDictHeroByHeroId (instPlayerHero.HeroId));
					tmpHero.SetHeroData (instPlayerHero);
					foreach (InstHeroEquip iEquip in equipList) {
						tmpHero.SetEquip (iEquip);
					}
					
					foreach (InstHeroSkill skill in skillList) {
						tmpHero.SetSkill (skill);
					}
					tmpHero.RefreshHeroAttribute ();
					
					defensers.Add (tmpHero);
				}
				foreach (HeroInfo hInfo in heroesArt) {
					InstPlayerHero instPlayerHero = ProtoToModel.toInstPlayerHero (hInfo.instPlayerHeros);
					List<InstHeroEquip> equipList = ProtoToModel.toInstHeroEquips (hInfo.instHeroEquips);
					List<InstHeroSkill> skillList = ProtoToModel.toInstHeroSkills (hInfo.instHeroSkills);
					
					UIHero tmpHero = new UIHero (DictHeroDataBlo.GetDictHeroByHeroId (instPlayerHero.HeroId));
					tmpHero.SetHeroData (instPlayerHero);
					foreach (InstHeroEquip iEquip in equipList) {
						tmpHero.SetEquip (iEquip);
					}
					
					foreach (InstHeroSkill skill in skillList) {
						tmpHero.SetSkill (skill);
					}
					tmpHero.RefreshHeroAttribute ();
					
					attackers.Add (tmpHero);
				}
				// A passive view swaps the two hero lists. The player info below is swapped the
				// same way, so portraits and teams stay on matching sides.
				if (mViewType == PvpReplay.ViewType.PASSIVE_VIEW) {
					List<UIHero> temp = defensers;
					defensers = attackers;
					attackers = temp;
				}
				// Both seed fields take the report's seed before UIToBattle is called.
				StaticData.mRandomSeed = arenReportInfo.RandomSeed;
				StaticData.mReplayRandomSeed = arenReportInfo.RandomSeed;
				string leftName = DictPlayerInfoBlo.GetHeadPhotoResourceNameByHPId (attackerInfo.instPlayers.HPId);
				string rightName = DictPlayerInfoBlo.GetHeadPhotoResourceNameByHPId (defenseInfo.instPlayers.HPId);
				StaticData.mPvpReplayData.leftSimplePlayerInfoData = new SimplePlayerInfoData (leftName, attackerInfo.instPlayers.PLId, attackerInfo.instPlayers.NickName);
				StaticData.mPvpReplayData.rightSimplePlayerInfoData = new SimplePlayerInfoData (rightName, defenseInfo.instPlayers.PLId, defenseInfo.instPlayers.NickName);
				if (mViewType == PvpReplay.ViewType.PASSIVE_VIEW) {
					SimplePlayerInfoData tmp;
					tmp = StaticData.mPvpReplayData.rightSimplePlayerInfoData;
					StaticData.mPvpReplayData.rightSimplePlayerInfoData = StaticData.mPvpReplayData.leftSimplePlayerInfoData;
					StaticData.mPvpReplayData.leftSimplePlayerInfoData = tmp;
				}
				// The last argument is true for an active view and false for a passive one.
				StaticData.mPvpReplayData.SetPvpReplayData (defensers, attackers, (mViewType == PvpReplay.ViewType.ACTIVE_VIEW));
				ManagerController.managerView.UIToBattle ();
			}
		}
		
		/// <summary>
		/// Sends the same request as ChatPvpReplay but with a callback that ignores mViewType.
		/// </summary>
		public void OnSendReplay (long pARId)
		{
			CSLookArenaAttackReport cSPvpReplay = new CSLookArenaAttackReport ();
			cSPvpReplay.pARId = pARId;
			NetManager.Instance.SendHttp (10102, cSPvpReplay, OnSendReplayCallback, true);
		}
		
		public void OnSendReplayCallback (Packet msg, bool result)
		{
			if (result) {
				SCLookArenaAttackReport msgInfo = (SCLookArenaAttackReport)msg.csb;
				PlayerFightingObj attackerInfo = msgInfo.playerArenReports.AttackObject;
				PlayerFightingObj defenseInfo = msgInfo.playerArenReports.AttackedObject;
				InstPlayerArenReport arenReportInfo = msgInfo.playerArenReports.playerArenReports;
				List<UIHero> attackers = new List<UIHero> ();
				List<HeroInfo> heroesArt = defenseInfo.heroInfos;
				foreach (HeroInfo hInfo in heroesArt) {
					InstPlayerHero instPlayerHero = ProtoToModel.toInstPlayerHero (hInfo.instPlayerHeros);
					List<InstHeroEquip> equipList = ProtoToModel.toInstHeroEquips (hInfo.instHeroEquips);
					List<InstHeroSkill> skillList = ProtoToModel.toInstHeroSkills (hInfo.instHeroSkills);
					
					UIHero tmpHero = new UIHero (DictHeroDataBlo.GetDictHeroByHeroId (instPlayerHero.HeroId));
					tmpHero.SetHeroData (instPlayerHero);
					foreach (InstHeroEquip iEquip in equipList) {
						tmpHero.SetEquip (iEquip);
					}
					
					foreach (InstHeroSkill skill in skillList) {
						tmpHero.SetSkill (skill);
					}
					tmpHero.RefreshHeroAttribute ();
					
					attackers.Add (tmpHero);
				}
				List<UIHero> defensers = new List<UIHero> ();
				List<HeroInfo> heroesDef = attackerInfo.heroInfos;
				foreach (HeroInfo hInfo in heroesDef) {
					InstPlayerHero instPlayerHero = ProtoToModel.toInstPlayerHero (hInfo.instPlayerHeros);
					List<InstHeroEquip> equipList = ProtoToModel.toInstHeroEquips (hInfo.instHeroEquips);
					List<InstHeroSkill> skillList = ProtoToModel.toInstHeroSkills (hInfo.instHeroSkills);
					
					UIHero tmpHero = new UIHero (DictHeroDataBlo.GetDictHeroByHeroId (instPlayerHero.HeroId));
					tmpHero.SetHeroData (instPlayerHero);
					foreach (InstHeroEquip iEquip in equipList) {
						tmpHero.SetEquip (iEquip);
					}
					
					foreach (InstHeroSkill skill in skillList) {
						tmpHero.SetSkill (skill);
					}
					tmpHero.RefreshHeroAttribute ();
					
					defensers.Add (tmpHero);
				}
				
				StaticData.mRandomSeed = arenReportInfo.RandomSeed;
				StaticData.mReplayRandomSeed = arenReportInfo.RandomSeed;
				string leftName = DictPlayerInfoBlo.GetHeadPhotoResourceNameByHPId (attackerInfo.instPlayers.HPId);
				string rightName = DictPlayerInfoBlo.GetHeadPhotoResourceNameByHPId (defenseInfo.instPlayers.HPId);
				StaticData.mPvpReplayData.leftSimplePlayerInfoData = new SimplePlayerInfoData (leftName, attackerInfo.instPlayers.PLId, attackerInfo.instPlayers.NickName);
				StaticData.mPvpReplayData.rightSimplePlayerInfoData = new SimplePlayerInfoData (rightName, defenseInfo.instPlayers.PLId, defenseInfo.instPlayers.NickName);
				// No swapping happens here. The flag is true only when the local player was the
				// attacker in this report.
				StaticData.mPvpReplayData.SetPvpReplayData (defensers, attackers, StaticData.mRoleInfo.PId == arenReportInfo.AttackPId);
				ManagerController.managerView.UIToBattle ();
			}
		}
	}
}
