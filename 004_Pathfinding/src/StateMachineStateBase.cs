/// <summary>
/// Base for states that carry an id set once at construction; each subclass supplies Enter, Exit
/// and an Update that returns a state id.
/// </summary>
abstract class StateMachineStateBase<STATE_ID_T>
{
    public StateMachineStateBase(STATE_ID_T id)
    {
        ID = id;
    }

    public STATE_ID_T ID
    {
        get;
        private set;
    }

    public abstract void Enter();
    public abstract void Exit();
    public abstract STATE_ID_T Update(float fDelta);
}
