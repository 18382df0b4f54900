using System.Collections.Generic;
using ProtoBuf;

namespace Com.Cyvenex.H1.Communication
{
	// The player's state of one lottery box (its Dict_Box_Type id): free-draw cooldown (ms), free draws left and the hot heroes.
	[ProtoContract] public class PlayerBox
	{
		[ProtoMember(1)] public long FreeCD; [ProtoMember(2)] public int FreeCount; [ProtoMember(3)] public int WeekHotHero;
		[ProtoMember(4)] public List<int> DayHotHeros = new List<int>(); [ProtoMember(5)] public int BTId;
	}
}
