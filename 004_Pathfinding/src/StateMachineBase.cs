using System.Collections.Generic;

/// <summary>
/// Machine for StateMachineStateBase states: GoToState exits the current state and enters the
/// named one, and Update runs the current state and moves to the ID it returns when that differs.
/// </summary>
abstract class StateMachineBase<STATE_ID_T>
{
    private Dictionary<STATE_ID_T, StateMachineStateBase<STATE_ID_T>> m_States = new Dictionary<STATE_ID_T, StateMachineStateBase<STATE_ID_T>>();
    private StateMachineStateBase<STATE_ID_T> m_CurrentState = null;

    /// <summary>
    /// A state added with setCurrent true is entered at once; otherwise the machine has no current
    /// state until the first GoToState.
    /// </summary>
    public void AddState(StateMachineStateBase<STATE_ID_T> state, bool setCurrent)
    {
        m_States[state.ID] = state;
        if (setCurrent)
        {
            GoToState(state.ID);
        }
    }

    public StateMachineStateBase<STATE_ID_T> GetCurrentState()
    {
        return m_CurrentState;
    }

    /// <summary>
    /// An unknown ID is ignored and the current state stays.
    /// </summary>
    public void GoToState(STATE_ID_T id)
    {
        StateMachineStateBase<STATE_ID_T> next = null;
        if (!m_States.TryGetValue(id, out next))
        {
            Debuger.LogWarning("StateMachine: state is not exist: " + id);
            return;
        }
        if (m_CurrentState != null)
        {
            m_CurrentState.Exit();
        }
        m_CurrentState = next;
        m_CurrentState.Enter();
    }

    public void Update(float fDelta)
    {
        if (m_CurrentState == null)
        {
            return;
        }
        STATE_ID_T nextId = m_CurrentState.Update(fDelta);
        if (!EqualityComparer<STATE_ID_T>.Default.Equals(nextId, m_CurrentState.ID))
        {
            GoToState(nextId);
        }
    }
}
