/// <summary>
/// The path mover of the skill preview armies: the same straight walk as ArmyPath, moving the
/// transform directly, since preview units are never pushed by others.
/// </summary>
public class PreviewArmyPath : ArmyPath
{
    protected override bool UseController()
    {
        return false;
    }
}
