using NetWork.Layer;

namespace UI
{
    /// The town (lobby) page; its union button opens the guild page once the union info arrives.
    public class Town : Page
    {
        public static void AskMyUnionInfoCallBack(Packet packet, bool success)
        {
            if (success)
            {
                PageManager.GetInstance().OpenPage("GroupPage", string.Empty);
            }
        }
    }
}
