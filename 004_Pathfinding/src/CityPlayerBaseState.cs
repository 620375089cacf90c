/*
 * Base state holding an ID and its controller; by default it never transitions, because
 * CheckTransitions returns its own ID, and its hooks do nothing.
 */
using UnityEngine;

public class CityPlayerBaseState
{
    protected CityPlayerState m_eID;
    protected CityFSMControl m_kControl;

    public CityPlayerBaseState(CityPlayerState eID, CityFSMControl kControl)
    {
        this.m_eID = eID;
        this.m_kControl = kControl;
    }

    public virtual CityPlayerState CheckTransitions() { return m_eID; }
    public virtual void Enter() { }
    public virtual void Exit() { }
    public CityPlayerState GetID() { return m_eID; }
    public virtual void Update(float fDelta) { }
}
