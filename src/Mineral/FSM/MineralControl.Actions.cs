namespace Mineral.FSM
{
    // The page's other actions, taken like EnterToBattle only while waiting for the user.
    public partial class MineralControl
    {
        private MineralWaitUser WaitUser()
        {
            return this.gcs.GetCurrentStateID() == StateID.UI_MINERAL_WAIT ? this.gcs.GetCurrentState() as MineralWaitUser : null;
        }

        public void EnterToFind()
        {
            WaitUser()?.GotoFind();
        }

        public void EnterToMove(int index)
        {
            WaitUser()?.GotoMove(index);
        }

        public void EnterToHistory()
        {
            WaitUser()?.GotoHistory();
        }
    }
}
