/// <summary>
/// Guide entry points; only into_firstlvel, with value 0, is declared.
/// </summary>
public enum PlayerGuideInto
{
    into_firstlvel = 0
}
