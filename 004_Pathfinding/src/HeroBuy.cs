/// <summary>
/// One prize of a hero draw, copied from netData.HeroBuyData.HeroTypeData: type is an AwardType,
/// needChange marks a hero item first shown as the hero it converts from.
/// </summary>
public class HeroBuy
{
    public int type;
    public int id;
    public int num;
    public int star;
    public bool needChange;
}
