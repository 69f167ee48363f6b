// Replacement of the iTween tween library, written from src/'s calls: MoveTo, ScaleTo, PunchScale and FadeTo animate
// an object over the given time in scaled time and end exactly on the target. A new tween of one kind on an object
// replaces the running one.
using System;
using System.Collections.Generic;
using UnityEngine;

public class iTween : MonoBehaviour
{
	class Tween
	{
		public Vector3 from, to;
		public float time, elapsed;
	}

	Dictionary<string, Tween> tweens = new Dictionary<string, Tween>();
	Vector3 punched;

	public static void MoveTo(GameObject target, Vector3 position, float time) { Run(target, "move", target.transform.position, position, time); }

	public static void ScaleTo(GameObject target, Vector3 scale, float time) { Run(target, "scale", target.transform.localScale, scale, time); }

	/// <summary>The scale shakes by the amount and settles back.</summary>
	public static void PunchScale(GameObject target, Vector3 amount, float time) { Run(target, "punch", Vector3.zero, amount, time); }

	/// <summary>Fades the alpha of the renderer's material colour.</summary>
	public static void FadeTo(GameObject target, float alpha, float time)
	{
		Run(target, "fade", new Vector3(target.renderer.material.color.a, 0, 0), new Vector3(alpha, 0, 0), time);
	}

	static void Run(GameObject target, string kind, Vector3 from, Vector3 to, float time)
	{
		iTween tween = (iTween)target.GetComponent(typeof(iTween)) ?? (iTween)target.AddComponent(typeof(iTween));
		tween.tweens[kind] = new Tween { from = from, to = to, time = time };
	}

	void Update()
	{
		float t = Step("move");
		if (t >= 0) transform.position = Lerp("move", t);
		t = Step("scale");
		if (t >= 0) transform.localScale = Lerp("scale", t) + punched;
		t = Step("punch");
		if (t >= 0)
		{
			Vector3 shake = tweens["punch"].to * ((float)Math.Sin(t * 6 * Math.PI) * (1 - t));
			transform.localScale = transform.localScale - punched + shake;
			punched = shake;
		}
		t = Step("fade");
		if (t >= 0)
		{
			Color color = renderer.material.color;
			color.a = Lerp("fade", t).x;
			renderer.material.color = color;
		}
	}

	/// <summary>The share of its time that a running tween has reached this frame, or -1.</summary>
	float Step(string kind)
	{
		if (!tweens.TryGetValue(kind, out Tween tween) || tween.elapsed >= tween.time) return -1;
		tween.elapsed = Math.Min(tween.elapsed + Time.deltaTime, tween.time);
		return tween.elapsed / tween.time;
	}

	Vector3 Lerp(string kind, float t)
	{
		Tween tween = tweens[kind];
		return t < 1 ? tween.from + (tween.to - tween.from) * t : tween.to;
	}
}
