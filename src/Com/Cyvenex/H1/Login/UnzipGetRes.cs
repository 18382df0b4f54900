/*
 * Unzip-machine state with no work of its own: CheckTransitions always returns LOGIN_UNZIP_END.
 */
using UnityEngine;

namespace Com.Cyvenex.H1.Login
{
    public class UnzipGetRes : FSMState
    {
        public UnzipGetRes(StateID stateID, FSMControl fsmControl) : base(stateID, fsmControl)
        {
        }

        public override StateID CheckTransitions()
        {
           
            return StateID.LOGIN_UNZIP_END;
        }
    }
}
