// Replacement for the iTween tweening library (not its code), written from how the game calls it:
// Hash, MoveTo and ValueTo. Each tween is a component on its object that moves linearly on scaled
// time, sends onupdate its value each frame and oncomplete at the end (no receiver needed), then removes
// itself.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	Hashtable args;
	bool isValue, begun;
	Vector3 from, to;
	float time, delay, elapsed;

	/// <summary>Keys are compared without case: the scripts write both "oncomplete" and "onComplete".</summary>
	public static Hashtable Hash(params object[] keysAndValues)
	{
		var hash = new Hashtable(StringComparer.OrdinalIgnoreCase);
		for (int i = 0; i + 1 < keysAndValues.Length; i += 2) hash[keysAndValues[i]] = keysAndValues[i + 1];
		return hash;
	}

	public static void MoveTo(GameObject target, Vector3 position, float time) =>
		MoveTo(target, Hash("x", position.x, "y", position.y, "z", position.z, "time", time));

	public static void MoveTo(GameObject target, Hashtable args) => Launch(target, args, false);

	public static void ValueTo(GameObject target, Hashtable args) => Launch(target, args, true);

	static void Launch(GameObject target, Hashtable args, bool isValue)
	{
		iTween tween = target.AddComponent<iTween>();
		tween.args = args;
		tween.isValue = isValue;
		tween.time = Number(args, "time", 1);
		tween.delay = Number(args, "delay", 0);
	}

	static float Number(Hashtable args, string key, float missing) => args.Contains(key) ? Convert.ToSingle(args[key]) : missing;

	void Update()
	{
		elapsed += Time.deltaTime;
		if (elapsed < delay) return;
		if (!begun)
		{
			begun = true;
			from = isValue ? (Vector2)args["from"] : transform.position;
			to = isValue ? (Vector2)args["to"] : new Vector3(Number(args, "x", from.x), Number(args, "y", from.y), Number(args, "z", from.z));
		}
		float t = time > 0 ? Mathf.Clamp01((elapsed - delay) / time) : 1;
		Vector3 now = from + (to - from) * t;
		if (isValue) Send("onupdate", "onupdatetarget", (Vector2)now);
		else transform.position = now;
		if (t < 1) return;
		Send("oncomplete", "oncompletetarget", null);
		Destroy(this);
	}

	void Send(string messageKey, string targetKey, object value)
	{
		if (!args.Contains(messageKey)) return;
		GameObject target = args.Contains(targetKey) ? (GameObject)args[targetKey] : gameObject;
		target.SendMessage((string)args[messageKey], value, SendMessageOptions.DontRequireReceiver);
	}
}
