/// <summary>
/// Groups string constants under fixed field names, so callers can refer to each value through a
/// shared field instead of repeating the literal.
/// </summary>
public class AnimationNames
{
	public const string IDE = "daiji";
	public const string MOVE = "xingzou";
	public const string ROLL = "beiji";
	public const string ATTACK = "gongji";
	public const string SKILL_BASE = "dazhao";
	public const string SKILL_1 = "jingneng1";
	public const string SKILL_2 = "jingneng2";
	public const string SKILL_3 = "jingneng3";
	public const string WIN = "qingzhu";
	public const string DIE = "siwang";
}
