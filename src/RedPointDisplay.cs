/// Asks every red-dot marker to re-check itself.
public static class RedPointDisplay
{
    public static void InquiryDisplayRedPoint()
    {
        DataMessageTool.AddMessage(DataMessage.TAG_CHANGE, 0);
    }
}
