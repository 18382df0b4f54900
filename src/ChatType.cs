/// <summary>
/// Chat channels; Send and Poll cast them to int for chatType.
/// </summary>
public enum ChatType
{
    CHAT_WORLD = 0,
    CHAT_GROUP = 1,
    CHAT_PRIVATE = 2
}
