// Stand-in for the iTween tweening library: Hash, ScaleTo and MoveTo tween an object's scale or
// position over "time" seconds with the given ease and loop types, then send "oncomplete".
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum LoopType { loop }
	public enum EaseType { easeInOutElastic }

	static readonly List<iTween> running = new List<iTween>();
	string kind;
	Hashtable args;
	Vector3 from, to;
	float time, elapsed;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable hash = new Hashtable();
		for (int i = 0; i < args.Length; i += 2)
			hash[args[i]] = args[i + 1];
		return hash;
	}

	public static void ScaleTo(GameObject target, Hashtable args) => Launch(target, "scale", args);
	public static void MoveTo(GameObject target, Hashtable args) => Launch(target, "position", args);

	// A tween of the same kind on the target is replaced, unless it was started with the same
	// arguments, which leaves it running.
	static void Launch(GameObject target, string kind, Hashtable args)
	{
		running.RemoveAll(t => t == null);
		iTween old = running.FirstOrDefault(t => t.gameObject == target && t.kind == kind);
		if (old != null)
		{
			if (old.args.Count == args.Count && args.Keys.Cast<object>().All(k => Equals(old.args[k], args[k])))
				return;
			old.enabled = false;
			running.Remove(old);
			Destroy(old);
		}
		iTween tween = target.AddComponent<iTween>();
		tween.kind = kind;
		tween.args = args;
		tween.time = args.Contains("time") ? Convert.ToSingle(args["time"]) : 1;
		tween.from = kind == "scale" ? target.transform.localScale : target.transform.position;
		Vector3 to = args.Contains(kind) ? (Vector3)args[kind] : tween.from;
		tween.to = new Vector3(Get(args, "x", to.x), Get(args, "y", to.y), Get(args, "z", to.z));
		running.Add(tween);
	}

	static float Get(Hashtable args, string key, float otherwise) => args.Contains(key) ? Convert.ToSingle(args[key]) : otherwise;

	void Update()
	{
		elapsed += Time.deltaTime;
		float t = Mathf.Clamp(elapsed / time, 0, 1);
		Vector3 value = Vector3.Lerp(from, to, Ease(t));
		if (kind == "scale")
			transform.localScale = value;
		else
			transform.position = value;
		if (t < 1)
			return;
		if (Equals(args["looptype"], LoopType.loop))
		{
			elapsed = 0;
			return;
		}
		enabled = false;
		running.Remove(this);
		Destroy(this);
		if (args["oncomplete"] is string message)
			Engine.Message(args["oncompletetarget"] as GameObject ?? gameObject, message);
	}

	float Ease(float t)
	{
		// Any ease type other than easeInOutElastic, a missing one included, runs linearly here,
		// while iTween's own default ease is easeOutExpo.
		if (!Equals(args["easetype"], EaseType.easeInOutElastic) || t == 0 || t == 1)
			return t;
		const float period = 0.45f, shift = period / 4;
		t = t * 2 - 1;
		double wave = Math.Sin((t - shift) * 2 * Math.PI / period);
		return (float)(t < 0 ? -0.5 * Math.Pow(2, 10 * t) * wave : 0.5 * Math.Pow(2, -10 * t) * wave + 1);
	}
}
