/// <summary>
/// An army seen as the owner of TroopsUnit soldiers: the troop states read its order as one of
/// the four group actions below.
/// </summary>
public class Troops : Army
{
    public enum Action
    {
        GROUP_STAND,
        GROUP_MOVE,
        GROUP_ATTACK,
        GROUP_DEATH
    }

    /// <summary>
    /// A dead army gives GROUP_DEATH whatever its last order; melee, ranged and charge orders are
    /// GROUP_ATTACK, a move is GROUP_MOVE and every other order is GROUP_STAND.
    /// </summary>
    public Action GetGroupAction()
    {
        if (IsDead())
        {
            return Action.GROUP_DEATH;
        }
        switch (GetAction())
        {
            case eGroupAction.GA_DEAD:
                return Action.GROUP_DEATH;
            case eGroupAction.GA_ATTACK:
            case eGroupAction.GA_ATTACKLONG:
            case eGroupAction.GA_TUJI:
                return Action.GROUP_ATTACK;
            case eGroupAction.GA_MOVE:
                return Action.GROUP_MOVE;
            default:
                return Action.GROUP_STAND;
        }
    }
}
