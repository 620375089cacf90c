/*
 * Raises a fill value toward a target at 0.25 per second and writes it to two materials' _FillY
 * and to the fire value, showing a mask while it fills. If sendsixpre is set when the target is
 * reached, it waits two seconds and requests ZhanjiMid once. At exactly 1, it activates end and
 * hides itself.
 */
using UnityEngine;
using System.Collections.Generic;

public class LingWuZhanJi : MonoBehaviour {
	public GameObject yanse;
	public GameObject effect;
	public GameObject mask;
	public float startValue;
	public float targetValue;
	Material yanseMat;
	Material effectMat;
	public bool sendsixpre;
	public List<GameObject> fullActives;
	public GameObject end;
	public ZhanJiFire fire;
	float sixWait = 2f;
	void Awake() {
		yanseMat = yanse.renderer.material;
		effectMat = effect.renderer.material;
	}
	void Start () {

	}
	
	void Update () {
		if (startValue != targetValue)
			mask.SetActive (true);
		else mask.SetActive (false);
		startValue += Time.deltaTime * 0.25f;
		startValue = Mathf.Min (targetValue, startValue);
		fire.value = startValue * 100f;
		SetValue (startValue);
		if (startValue == targetValue && sendsixpre) {
			mask.SetActive (true);
			sixWait -= Time.deltaTime;
			if (sixWait < 0) {
				mask.SetActive (false);
				sendsixpre = false;
				GamePlayer.Instance.GetFunctionManager().ReqOpenFunction(FUNCTION_ID.ZhanjiMid);
			}
		}
		if (startValue == 1) {
			end.SetActive(true);
			this.gameObject.SetActive(false);
		}
	}
	/// <summary>
	/// fullActives are shown only when the value is exactly 1 and are hidden for any other value.
	/// </summary>
	public void SetValue(float value) {
		bool b = false;
		if (value == 1) b = true;
		for (int i=0; i<fullActives.Count; i++) {
			fullActives[i].SetActive(b);
		}
		yanseMat.SetFloat("_FillY", value);
		effectMat.SetFloat("_FillY", value);
	}
}
