/// <summary>
/// Positions numbered from 1: FRONT, MIDDLE, REAR.
/// </summary>
public enum PositionType
{
    FRONT = 1,
    MIDDLE = 2,
    REAR = 3
}
