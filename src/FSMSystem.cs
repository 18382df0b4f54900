/*
 * Advances one current state per UpdateMachine call: it enters a newly set default on the first
 * call, updates it, then switches when CheckTransitions names another registered state.
 */
using System.Collections.Generic;

public class FSMSystem
{
    private readonly Dictionary<StateID, FSMState> m_states = new Dictionary<StateID, FSMState>();
    private FSMState m_current;
    private bool m_entered;

    public void AddState(FSMState state)
    {
        // A second state with the same ID replaces the first.
        m_states[state.ID] = state;
    }

    public void SetDefaultState(FSMState state)
    {
        m_current = state;
        // Enter is deferred to the next UpdateMachine call, not called here.
        m_entered = false;
    }

    public FSMState GetCurrentState() { return m_current; }

    public StateID GetCurrentStateID() { return m_current == null ? StateID.NullStateID : m_current.ID; }

    public void UpdateMachine(float pProcess)
    {
        if (m_current == null) return;
        if (!m_entered)
        {
            m_entered = true;
            m_current.Enter();
        }
        m_current.Update(pProcess);
        StateID next = m_current.CheckTransitions();
        // An ID with no registered state is ignored, so the current state stays.
        if (next != m_current.ID && m_states.TryGetValue(next, out FSMState state))
        {
            m_current.Exit();
            m_current = state;
            m_current.Enter();
        }
    }
}
