namespace Com.Cyvenex.H1.Communication
{
	/// <summary>
	/// Mine request codes (OpDefine.Op10138, Op10140).
	/// </summary>
	public enum CSID
	{
		CHANGEDEFENDHERO = 10138,
		LEAVEMINERAL = 10140,
	}
}
