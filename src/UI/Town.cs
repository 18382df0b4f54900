using NetWork.Layer;

namespace UI
{
    /// The town (lobby) page; its union button opens the guild page once the union info arrives. The new player's guide
    /// takes its next step as the town opens.
    public class Town : Page
    {
        protected override void DoOpen()
        {
            GuideManager.Instance.ActionGuide();
        }

        public static void AskMyUnionInfoCallBack(Packet packet, bool success)
        {
            if (success)
            {
                PageManager.GetInstance().OpenPage("GroupPage", string.Empty);
            }
        }
    }
}
