/// <summary>
/// Wrap content whose re-sort also culls at once: after SortAlphabetically the rows outside
/// minIndex..maxIndex are hidden straight away (an empty list, maxIndex -1, shows nothing).
/// </summary>
public class UIWrapContentExtend : UIWrapContent
{
    public override void SortAlphabetically()
    {
        base.SortAlphabetically();
        WrapContent();
    }
}
