/*
 * Caches the renderer's material in Start, then on request sets its x texture tiling, scroll speed
 * and tint.
 */
using UnityEngine;

public class LineRenderUtils : MonoBehaviour {
	Material mat;
    public float ScrollXSpeed = 10f;
	// Use this for initialization
	void Start () {
		mat = renderer.material;
	}
	//设置贯穿的偏移和缩放
	public void SetXScale(float xScale, Color col) {
		mat.SetTextureScale("_MainTex", new Vector2(xScale, 1));
		mat.SetFloat("_ScrollX", ScrollXSpeed);
		mat.SetColor("_Color", col);
	}
}
