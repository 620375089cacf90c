/// <summary>
/// Index i of a hero's 14 summed attributes is read as this type; the Hero* names are the same slots.
/// </summary>
public enum HeroAttrType
{
	phyAttack = 0,
	HeroPhyAttack = phyAttack,
	magicAttack = 1,
	HeroMagicAttack = magicAttack,
	phyDef = 2,
	magicDef = 3,
	maxHp = 4,
	attSpeed = 5,
	moveSpeed = 6,
	hit = 7,
	dodge = 8,
	crit = 9,
	tough = 10,
	hurt = 11,
	hurtPer = 12,
	reduceHurtPer = 13
}
