/// <summary>
/// Base state for FSMSystem, holding its StateID and owning FSMControl under several property
/// names. CheckTransitions names the next state, and the default of its own ID keeps the machine in
/// place. Enter, Exit and Update do nothing unless overridden.
/// </summary>
public class FSMState
{
    protected StateID m_StateID;
    protected FSMControl m_loginControl;

    public FSMState(StateID stateID, FSMControl control)
    {
        m_StateID = stateID;
        m_loginControl = control;
    }

    public StateID ID { get { return m_StateID; } }
    protected StateID GlobalState { get { return m_StateID; } }
    protected StateID superState { get { return m_StateID; } }
    protected StateID stateID { get { return m_StateID; } }
    protected FSMControl Control { get { return m_loginControl; } }
    protected FSMControl fsmControl { get { return m_loginControl; } }
    protected FSMControl _fc { get { return m_loginControl; } }

    public virtual StateID CheckTransitions() { return m_StateID; }
    public virtual void Enter() { }
    public virtual void Exit() { }
    public virtual void Update(float pProcess) { }
}
