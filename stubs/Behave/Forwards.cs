// Replacement of the Behave runtime: the delegates a tree calls for an action's init, tick and reset.
namespace Behave.Runtime
{
    public delegate BehaveResult TickForward(Tree sender);

    public delegate void ResetForward(Tree sender);
}
