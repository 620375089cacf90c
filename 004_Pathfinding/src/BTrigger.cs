/*
 * Item that differs from BItem only by being unattackable after initialization.
 */
using UnityEngine;

public class BTrigger : BItem {
	
	public override void Initialize(MiliDesc kDef, ESide eMySide)
	{
		base.Initialize(kDef,eMySide);
		CanBeAttack = false;
	}	
};
