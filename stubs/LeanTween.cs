// Stand-in for LeanTween: moves a GameObject's local x to a value over the given seconds of engine frames.
using System;
using UnityEngine;

public enum LeanTweenType { linear }

public class LTDescr : MonoBehaviour {
	public float from, to, time, elapsed;

	public LTDescr setEase(LeanTweenType ease) {
		return this;
	}

	void Update () {
		elapsed += Time.deltaTime;
		float done = Math.Min(elapsed / time, 1f);
		Vector3 p = transform.localPosition;
		p.x = from + (to - from) * done;
		transform.localPosition = p;
		if (done >= 1f)
			Destroy(this);
	}
}

public static class LeanTween {
	public static LTDescr moveLocalX(GameObject gameObject, float to, float time) {
		LTDescr tween = gameObject.AddComponent<LTDescr>();
		tween.from = gameObject.transform.localPosition.x;
		tween.to = to;
		tween.time = time;
		return tween;
	}
}
