// Stand-in for the LeanTween tweening library: LeanTween.move and the two descriptor setters that
// BE_HeroScript calls. A tween moves its object in a straight line, updated each frame by an updater
// object of its own, made again after a scene load.
using System;
using System.Collections.Generic;
using UnityEngine;

public class LTDescr {
	internal GameObject gameObject;
	internal Vector3 from, to;
	internal float time, passed;
	internal bool useEstimatedTime;
	internal Action onComplete;

	public LTDescr setUseEstimatedTime(bool useEstimatedTime) { this.useEstimatedTime = useEstimatedTime; return this; }
	public LTDescr setOnComplete(Action onComplete) { this.onComplete = onComplete; return this; }
}

public class LeanTween : MonoBehaviour {
	static LeanTween updater;
	readonly List<LTDescr> tweens = new List<LTDescr>();

	public static LTDescr move(GameObject gameObject, Vector3 to, float time) {
		if (!updater) updater = new GameObject("LeanTween").AddComponent<LeanTween>();
		LTDescr tween = new LTDescr { gameObject = gameObject, from = gameObject.transform.position, to = to, time = time };
		updater.tweens.Add(tween);
		return tween;
	}

	void Update() {
		foreach (LTDescr tween in tweens.ToArray()) {
			// estimated time is real time, which Time.timeScale doesn't slow
			tween.passed += tween.useEstimatedTime ? Time.unscaledDeltaTime : Time.deltaTime;
			tween.gameObject.transform.position = Vector3.Lerp(tween.from, tween.to, tween.passed / tween.time);
			if (tween.passed >= tween.time) {
				tweens.Remove(tween);
				if (tween.onComplete != null) tween.onComplete();
			}
		}
	}
}
