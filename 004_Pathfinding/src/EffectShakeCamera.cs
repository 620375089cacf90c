/*
 * Counts a delay down each frame, then shakes the battle camera if FightData holds one, or else
 * the main camera through iTween. Enabling the component again restarts the countdown.
 */
using UnityEngine;

public class EffectShakeCamera : MonoBehaviour {

	public float delayTime;
	public bool  onlyOnce;
	public Vector3 shakePos = Vector3.one * 3f;
	public float shakeTime = 0.5f;
	/// <summary>
	/// Awake stores the inspector delay here so that OnEnable can restore it.
	/// </summary>
	float delayTimeInit;
	bool endShake = false;
	
	void Awake() {
		delayTimeInit = delayTime;
	}
	void Update() {

		if (endShake)
			return;

		delayTime -= Time.deltaTime;
		if (delayTime < 0) {
			if(FightData.Instance().kBattleCamera != null)
				FightData.Instance().kBattleCamera.Shake(shakePos, shakeTime);
			else iTween.ShakePosition(Camera.main.gameObject, iTween.Hash("amount", shakePos, "time", shakeTime));
			endShake = true;

			if(onlyOnce)
				enabled = false;
		}
	}

	void OnEnable() {
		delayTime = delayTimeInit;
		endShake = false;
	}
}
