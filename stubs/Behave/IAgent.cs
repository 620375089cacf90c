// Replacement of the Behave runtime: the agent a tree ticks; it answers the actions no forward handles.
namespace Behave.Runtime
{
    public interface IAgent
    {
        BehaveResult Tick(Tree sender);

        void Reset(Tree sender);
    }
}
