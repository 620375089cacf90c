// Replacement of the Behave runtime: the result of ticking a node, an action or a tree.
namespace Behave.Runtime
{
    public enum BehaveResult
    {
        Running,
        Success,
        Failure,
    }
}
