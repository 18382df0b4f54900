/*
 * Owns the FSMSystem its subclasses drive; each protected property returns that one machine.
 */
using System.Collections.Generic;

public class FSMControl
{
    protected FSMSystem m_fsmSystem = new FSMSystem();
    protected FSMSystem gcs { get { return m_fsmSystem; } }
    public List<int> dataList = new List<int>();

    protected FSMSystem mFSM { get { return m_fsmSystem; } }
    protected FSMSystem fsmControl { get { return m_fsmSystem; } }
    protected FSMSystem fsm { get { return m_fsmSystem; } }
}
