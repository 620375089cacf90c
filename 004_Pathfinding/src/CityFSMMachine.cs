using System.Collections.Generic;
using UnityEngine;


/// <summary>
/// Runs at most one transition per update: check, exit the old state, enter the new one, then
/// update it.
/// </summary>
public class CityFSMMachine
{
    // the container for states
    private List<CityPlayerBaseState> m_lsStates = new List<CityPlayerBaseState>();

    // the current state
    private CityPlayerBaseState m_kCurrentState = null;

    // the default state is used when there is no current state
    private CityPlayerBaseState m_kDefaultState = null;

    private CityPlayerState m_eGoalID;
    private CityPlayerBaseState m_kGoalState;

    public CityFSMMachine() { }


    // add a state to this machine
    public virtual void AddState(CityPlayerBaseState kState)
    {
        m_lsStates.Add(kState);
    }

    public CityPlayerBaseState GetCurrentState() { return m_kCurrentState; }

    /// <summary>
    /// Throws if called before the first update, because the current state is still null.
    /// </summary>
    public CityPlayerState GetCurrentStateID() { return m_kCurrentState.GetID(); }

    // find a state based on an ID
    public virtual CityPlayerBaseState GetState(CityPlayerState eID)
    {
        for (int i = 0; i < m_lsStates.Count; i++)
        {
            if (m_lsStates[i].GetID() == eID)
                return m_lsStates[i];
        }
        return null;
    }

    public virtual void SetDefaultState(CityPlayerBaseState kState) { m_kDefaultState = kState; }

    public virtual void ResetState() { m_kCurrentState = null; }
    // update this machine
    public virtual void UpdateMachine(float fDelta)
    {
        // With no states added the machine does nothing, so the default state is never entered.
        if (m_lsStates.Count == 0) return;
        // if we have no current state, enter the default one
        if (m_kCurrentState == null)
        {
            // The default state must be set once any state is added, or Enter throws here.
            m_kCurrentState = m_kDefaultState;
            // The first update only enters the default state and skips its Update.
            m_kCurrentState.Enter();
        }
        else
        {
            // if our current state has no transitions defined its goalID
            //     will be equal to its ID
            CityPlayerState eOrigID = m_kCurrentState.GetID();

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
