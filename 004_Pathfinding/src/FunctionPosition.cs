/*
 * When enabled, this switches two lists of objects on or off, replays the effect on this object,
 * and tweens the object's local position from the start marker to the end marker. When the tween
 * finishes, it switches two more lists and asks for the configured function to open, unless the id
 * is NONE. Awake adds the tween component, and OnEnable depends on it.
 */
using UnityEngine;
using System.Collections.Generic;

public class FunctionPosition : MonoBehaviour {
	TweenPosition position;
	public GameObject start;
	public GameObject end;
	public List<GameObject> OnEnableDeactive;
	public List<GameObject> OnEnableActive;
	public List<GameObject> OnFinishActive;
	public List<GameObject> OnFinishDeactive;
	public FUNCTION_ID functionId;
	public float duration;
	public float delay;
	public AnimationCurve animationCurve;

	void Awake() {
		position = gameObject.AddComponent<TweenPosition>();
	}
	void OnEnable() {
		for (int i=0; i<OnEnableDeactive.Count; i++) {
			OnEnableDeactive[i].SetActive(false);
		}
		for (int i=0; i<OnEnableActive.Count; i++) {
			OnEnableActive[i].SetActive(true);
		}
		NsEffectManager.RunReplayEffect (this.gameObject, true);
		// The object snaps to start before playing, so it does not sit at its old place while the
		// tween delay counts down.
		transform.localPosition = start.transform.localPosition;
		position.animationCurve = animationCurve;
		position.from = start.transform.localPosition;
		position.to = end.transform.localPosition;
		position.duration = duration;
		position.delay = delay;
		position.ignoreTimeScale = false;
		position.Play (true);
		position.SetOnFinished(OnFinish);
	}	

	public void OnFinish() {
		
		for (int i=0; i<OnFinishActive.Count; i++) {
			OnFinishActive[i].SetActive(true);
		}
		for (int i=0; i<OnFinishDeactive.Count; i++) {
			OnFinishDeactive[i].SetActive(false);
		}

		if (functionId != FUNCTION_ID.NONE) {
			GamePlayer.Instance.GetFunctionManager().ReqOpenFunction(functionId);
		}
	}
	

}
