/// <summary>
/// Request codes by name (OpDefine.Op10066).
/// </summary>
public enum Cyvenex_CmdID
{
	CmdID_AskSignInPlayerInfo = 10066,
}
