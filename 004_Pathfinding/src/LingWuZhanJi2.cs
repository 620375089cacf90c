/*
 * Resets two materials' _FillY to 0 on wake. Each frame it then raises a fill value toward the
 * target at 0.25 per second and applies it to both materials and, if set, to the fire value.
 */
using UnityEngine;

public class LingWuZhanJi2 : MonoBehaviour {
	public GameObject yanse;
	public GameObject effect;
	public float startValue;
	public float targetValue;
	Material yanseMat;
	Material effectMat;
	public ZhanJiFire fire;
	void Awake() {
		yanseMat = yanse.renderer.material;
		effectMat = effect.renderer.material;
		yanseMat.SetFloat("_FillY", 0);
		effectMat.SetFloat("_FillY", 0);

	}
	void Start () {
		
	}
	
	void Update () {
		startValue += Time.deltaTime * 0.25f;
		startValue = Mathf.Min (targetValue, startValue);
		if (fire != null)
			fire.value = startValue * 100f;
		SetValue (startValue);
	}
	public void SetValue(float value) {
		yanseMat.SetFloat("_FillY", value);
		effectMat.SetFloat("_FillY", value);
	}
}
