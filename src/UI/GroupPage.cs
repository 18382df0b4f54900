namespace UI
{
    public class GroupPage : Page
    {
        public PartInGroupWindow partInGroupWindow;
        public WorshipWindow worshipWindow;

        public void Refresh()
        {
            partInGroupWindow.Refresh();
            if (worshipWindow.gameObject.activeSelf)
            {
                worshipWindow.Refresh();
            }
        }
    }
}
