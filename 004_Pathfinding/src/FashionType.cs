/// <summary>
/// None is the zero value; Cloth to Horse follow as 1 to 4.
/// </summary>
public enum FashionType
{
	None,
	Cloth,
	Wing,
	Weapon,
	Horse
}
