/// <summary>
/// Four unit attribute kinds, numbered from AGILITY at 0.
/// </summary>
public enum AttributeType { AGILITY = 0, INTELLIGENCE, STRENGTH, OTHER }
