/*
 * Holds one arena opponent's rank, wins, losses, power, round, player id and name as public
 * fields.
 */
namespace UI
{
	public partial class PvpRival : UnityEngine.MonoBehaviour
	{
		public int rank;
		public int mWin;
		public int mLose;
		public int mPvpPower;
		public int mRound;
		public long pid;
		public string outerName;
	}
}
