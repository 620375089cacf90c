/*
 * Applies preset tiling and offset values to the renderer's material, then removes itself in play
 * mode.
 */
using UnityEngine;

public class EffectTile : MonoBehaviour {
	
	public float OffsetX = 0f;
	public float OffsetY = 0f;
	public float TilingX = 1f;
	public float TilingY = 1f;

	public void UpdateTile () {
		if ((renderer != null) && (renderer.material != null))
		{
			renderer.material.mainTextureScale = new Vector2(TilingX, TilingY);
			// Drops the integer part, keeping each offset within one tile.
			renderer.material.mainTextureOffset = new Vector2(OffsetX - (int)OffsetX, OffsetY - (int)OffsetY);

		}
		
		if (Application.isPlaying)
		{
			Destroy(this);
		}
	}
}
