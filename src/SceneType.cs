/// <summary>
/// Scene kinds; only UI is declared.
/// </summary>
public enum SceneType
{
    UI,
}
