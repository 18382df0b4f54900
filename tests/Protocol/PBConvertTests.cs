/*
 * Round-trips messages through PBConvert.toBytes and toObject, which choose the message type from
 * an op code. Nested objects, floats and long ids survive the trip, a code the converter does not
 * map yields null, and an empty body yields a default message.
 */
using Com.Cyvenex.H1.Communication;
using Xunit;

namespace Tests.Protocol
{
	public class PBConvertTests
	{
		[Fact]
		public void RoundTripKeepsFieldsOfNestedMessages()
		{
			var attacker = new PlayerFightingObj();
			var sent = new SCLookArenaAttackReport { playerArenReports = new ArenaAttackReport { AttackObject = attacker, playerArenReports = new InstPlayerArenReport { PARId = 77, AttackState = "1" } } };
			// The hero goes in after the report is built; the report refers to the same fighting
			// object, so the hero is still encoded.
			attacker.heroInfos.Add(new HeroInfo { spareHP = 42.5f, instPlayerHeros = new InstPlayerHero { HeroId = 3, PId = 9000000001 } });

			var got = (SCLookArenaAttackReport)PBConvert.toObject(10103, PBConvert.toBytes(10103, sent));

			Assert.Equal(77, got.playerArenReports.playerArenReports.PARId);
			Assert.Equal("1", got.playerArenReports.playerArenReports.AttackState);
			HeroInfo hero = Assert.Single(got.playerArenReports.AttackObject.heroInfos);
			Assert.Equal(42.5f, hero.spareHP);
			Assert.Equal(3, hero.instPlayerHeros.HeroId);
			// 9000000001 is above int range, so this checks that the long id survives.
			Assert.Equal(9000000001, hero.instPlayerHeros.PId);
		}

		[Fact]
		public void UnknownCodeGivesNull()
		{
			Assert.Null(PBConvert.toObject(10275, PBConvert.toBytes(10162, new CSGameVersion { version = "1" })));
		}

		[Fact]
		public void EmptyBodyGivesFreshMessage()
		{
			var got = Assert.IsType<SCGameVersion>(PBConvert.toObject(10163, new byte[0]));
			Assert.Equal("", got.currentVer);
			Assert.Empty(got.resDownloadUrl);
		}
	}
}
