/// <summary>
/// UIPlayTweenExtend for a composed effect whose tweens sit on the children (line segments,
/// message rows): it always plays, rewinds and finishes the children's tweens too.
/// </summary>
public class UIPlayTweenExtend2 : UIPlayTweenExtend
{
    void Awake()
    {
        includeChildren = true;
    }

    public override void Play(bool forward)
    {
        includeChildren = true;
        base.Play(forward);
    }
}
