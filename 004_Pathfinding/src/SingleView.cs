/// <summary>
/// A full screen that stands alone (the town's main UI, the force boss preparation): showing it
/// replaces the whole back stack, and it becomes the stack's only entry.
/// </summary>
public abstract class SingleView : IView
{
    public override void Show()
    {
        GUIManager.Instance.OnSingleViewShow(this);
        // The stack top is now this view's type, so PushUI adds nothing.
        base.Show();
    }
}
