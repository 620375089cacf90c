using System.Collections.Generic;
using UnityEngine;


/// <summary>
/// State machine of FSMState objects, in the pattern of CityFSMMachine: at most one transition per
/// update (check, exit the old state, enter the new one), then the current state updates.
/// </summary>
public class FSMMachine
{
    // the container for states
    private List<FSMState> m_lsStates = new List<FSMState>();

    // the current state
    private FSMState m_kCurrentState = null;

    // the default state is used when there is no current state
    private FSMState m_kDefaultState = null;

    private StateID m_eGoalID;
    private FSMState m_kGoalState;

    public FSMMachine() { }


    // add a state to this machine
    public virtual void AddState(FSMState kState)
    {
        m_lsStates.Add(kState);
    }

    public FSMState GetCurrentState() { return m_kCurrentState; }

    /// <summary>
    /// SID_NONE before the first update, while there is no current state.
    /// </summary>
    public StateID GetCurrentStateID()
    {
        if (m_kCurrentState == null)
        {
            return StateID.SID_NONE;
        }
        return m_kCurrentState.GetID();
    }

    // find a state based on an ID
    public virtual FSMState GetState(StateID eID)
    {
        for (int i = 0; i < m_lsStates.Count; i++)
        {
            if (m_lsStates[i].GetID() == eID)
                return m_lsStates[i];
        }
        return null;
    }

    public virtual void SetDefaultState(FSMState kState) { m_kDefaultState = kState; }

    public virtual void ResetState() { m_kCurrentState = null; }
    // update this machine
    public virtual void UpdateMachine(float fDelta)
    {
        // With no states or no default state the machine does nothing.
        if (m_lsStates.Count == 0) return;
        // if we have no current state, enter the default one
        if (m_kCurrentState == null)
        {
            if (m_kDefaultState == null) return;
            m_kCurrentState = m_kDefaultState;
            // The first update only enters the default state and skips its Update.
            m_kCurrentState.Enter();
        }
        else
        {
            // if our current state has no transitions defined its goalID
            //     will be equal to its ID
            StateID eOrigID = m_kCurrentState.GetID();

            m_eGoalID = m_kCurrentState.CheckTransitions();

            // if the goal state is not the same as the original ID we need
            //    to make a transition
            if (m_eGoalID != eOrigID)
            {
                m_kGoalState = GetState(m_eGoalID);
                // A goal ID with no matching state is ignored and the current state stays.
                if (m_kGoalState != null)
                {
                    m_kCurrentState.Exit();
                    m_kCurrentState = m_kGoalState;
                    m_kCurrentState.Enter();
                }
            }

            m_kCurrentState.Update(fDelta);

        }
    }
}
