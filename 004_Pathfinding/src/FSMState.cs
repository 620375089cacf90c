using UnityEngine;

/// <summary>
/// Base state of FSMMachine (units, troops, preview units and the battle flow). It never
/// transitions by itself; subclasses override CheckTransitions to return another ID.
/// </summary>
public class FSMState
{
    protected StateID m_eID;
    protected GameObject m_kGameObject;

    public FSMState(StateID eID, GameObject kGameObject)
    {
        this.m_eID = eID;
        this.m_kGameObject = kGameObject;
    }

    public virtual StateID CheckTransitions() { return m_eID; }
    public virtual void Enter() { }
    public virtual void Exit() { }
    public StateID GetID() { return m_eID; }
    public virtual void Update(float fDelta) { }
}
