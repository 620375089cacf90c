/*
 * Holds shared Unity colors as public static fields, each built from 0–255 channel values divided
 * by 255 into the 0–1 range that Color expects. A few are single named colors. The rest come in
 * top, bottom and outline triplets, grouped by the suffix in their names. The fields are writable
 * statics, so assigning one changes the color for every later reader.
 */
using UnityEngine;

public class ColorDef
{
    /// <summary>
    /// Each channel is cast to float before the division, so 100 / 255 gives about 0.392; with
    /// plain integer division, any channel below 255 would become 0.
    /// </summary>
    public static Color Green = new Color((float)0 / 255, (float)255 / 255, (float)0 / 255);
    public static Color Blue = new Color((float)0 / 255, (float)255 / 255, (float)255 / 255);
    public static Color Purple = new Color((float)255 / 255, (float)0 / 255, (float)255 / 255);
    public static Color Orange = new Color((float)255 / 255, (float)100 / 255, (float)0 / 255);
    public static Color Yellow = new Color((float)255 / 255, (float)200 / 255, (float)0 / 255);
    public static Color White = new Color((float)255 / 255, (float)255 / 255, (float)255 / 255);
    public static Color Grey = new Color((float)165 / 255, (float)165 / 255, (float)165 / 255);

    /// <summary>
    /// This group divides by 255.0f. The hex comment on each line repeats the three channel bytes,
    /// so #ffe58e is 255, 229, 142.
    /// </summary>
    public static Color _ColorTopNormalAttack = new Color((float)255 / 255.0f, (float)255 / 255.0f, (float)255 / 255.0f);  // #ffffff
    public static Color _ColorBottomNormalAttack = new Color((float)255 / 255.0f, (float)229 / 255.0f, (float)142 / 255.0f);  // #ffe58e
    public static Color _ColorOutlineNormalAttack = new Color((float)15 / 255.0f, (float)15 / 255.0f, (float)15 / 255.0f);  // #0f0f0f

    public static Color _ColorTopCure = new Color((float)230 / 255.0f, (float)255 / 255.0f, (float)0 / 255.0f);  // #e6ff00
    public static Color _ColorBottomCure = new Color((float)0 / 255.0f, (float)184 / 255.0f, (float)24 / 255.0f);  // #00b818
    public static Color _ColorOutlineCure = new Color((float)36 / 255.0f, (float)51 / 255.0f, (float)7 / 255.0f);  // #243307

	public static Color _ColorTopCrit = new Color((float)252 / 255.0f, (float)255 / 255.0f, (float)13 / 255.0f);  // #fcff0d
	public static Color _ColorBottomCrit = new Color((float)255 / 255.0f, (float)0 / 255.0f, (float)0 / 255.0f);  // #ff0000
	public static Color _ColorOutlineCrit = new Color((float)34 / 255.0f, (float)0 / 255.0f, (float)3 / 255.0f);  // #220003

    /// <summary>
    /// The Dodge triplet uses the same values as the Cure triplet. Color is a struct, so
    /// reassigning one field leaves the other unchanged.
    /// </summary>
    public static Color _ColorTopDodge = new Color((float)230 / 255.0f, (float)255 / 255.0f, (float)0 / 255.0f);  // #e6ff00
    public static Color _ColorBottomDodge = new Color((float)0 / 255.0f, (float)184 / 255.0f, (float)24 / 255.0f);  // #00b818
    public static Color _ColorOutlineDodge = new Color((float)36 / 255.0f, (float)51 / 255.0f, (float)7 / 255.0f);  // #243307

    public static Color _ColorTopImmune = new Color((float)107 / 255.0f, (float)230 / 255.0f, (float)255 / 255.0f);  // #6be6ff
    public static Color _ColorBottomImmune = new Color((float)0 / 255.0f, (float)136 / 255.0f, (float)232 / 255.0f);  // #0088e8
    public static Color _ColorOutlineImmune = new Color((float)7 / 255.0f, (float)27 / 255.0f, (float)51 / 255.0f);  // #071B33

    public static Color _ColorTopInvincible = new Color((float)255 / 255.0f, (float)248 / 255.0f, (float)0 / 255.0f);  // #fff800
    public static Color _ColorBottomInvincible = new Color((float)255 / 255.0f, (float)153 / 255.0f, (float)0 / 255.0f);  // #ff9900
    public static Color _ColorOutlineInvincible = new Color((float)51 / 255.0f, (float)33 / 255.0f, (float)7 / 255.0f);  // #332107

    public static Color _ColorTopBounce = new Color((float)252 / 255.0f, (float)39 / 255.0f, (float)255 / 255.0f);  // #fc27ff
    public static Color _ColorBottomBounce = new Color((float)144 / 255.0f, (float)0 / 255.0f, (float)206 / 255.0f);  // #9000CE
    public static Color _ColorOutlineBounce = new Color((float)34 / 255.0f, (float)7 / 255.0f, (float)51 / 255.0f);  // #220733

    /// <summary>
    /// The outline of the equipment refine triplet is all channels zero, which is black.
    /// </summary>
    public static Color _EquipRefineTop = new Color((float)255 / 255.0f, (float)0 / 255.0f, (float)0 / 255.0f);  // #ff0000
    public static Color _EquipRefineBottom = new Color((float)255 / 255.0f, (float)237 / 255.0f, (float)0 / 255.0f);  // #ffed00
    public static Color _EquipRefineOutline = new Color((float)0 / 255.0f, (float)0 / 255.0f, (float)0 / 255.0f);  // #000000
}
