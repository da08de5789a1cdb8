// Stand-in for iTween, outside code that no registry serves: the tweens that the game's scripts
// start, each a component on its target that runs on the engine's frames. A new tween replaces a
// running one of the same kind on that target, except value tweens, which run side by side.
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear }

	string kind;
	Hashtable args;
	float elapsed, delay, time;
	Vector3 from, to;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable hash = new Hashtable(StringComparer.OrdinalIgnoreCase);
		for (int i = 0; i + 1 < args.Length; i += 2)
			hash[args[i]] = args[i + 1];
		return hash;
	}

	public static void ValueTo(GameObject target, Hashtable args)
	{
		Launch(target, "value", args, new Vector3(Number(args, "from", 0f), 0, 0), new Vector3(Number(args, "to", 0f), 0, 0));
	}

	public static void ScaleTo(GameObject target, Hashtable args)
	{
		Launch(target, "scale", args, target.transform.localScale, (Vector3)args["scale"]);
	}

	public static void MoveFrom(GameObject target, Hashtable args)
	{
		Vector3 to = target.transform.position;
		Vector3 from = to;
		// Only the y key is read here, while iTween also takes x, z and position.
		from.y = Number(args, "y", to.y);
		target.transform.position = from;
		Launch(target, "move", args, from, to);
	}

	public static void FadeFrom(GameObject target, Hashtable args)
	{
		Image image = target.GetComponent<Image>();
		float alpha = image ? image.color.a : 1f;
		Launch(target, "fade", args, new Vector3(Number(args, "a", 0f), 0, 0), new Vector3(alpha, 0, 0));
	}

	static float Number(Hashtable args, string key, float fallback)
	{
		return args.Contains(key) ? Convert.ToSingle(args[key]) : fallback;
	}

	static void Launch(GameObject target, string kind, Hashtable args, Vector3 from, Vector3 to)
	{
		if (kind != "value")
			foreach (iTween running in target.GetComponents<iTween>())
				if (running.kind == kind)
					Destroy(running);
		iTween tween = target.AddComponent<iTween>();
		tween.kind = kind;
		tween.args = args;
		tween.from = from;
		tween.to = to;
		tween.time = Number(args, "time", 1f);
		tween.delay = Number(args, "delay", 0f);
		tween.Apply(0f);
	}

	void Update()
	{
		elapsed += Time.deltaTime;
		if (elapsed < delay)
			return;
		float done = time <= 0f ? 1f : Mathf.Clamp01((elapsed - delay) / time);
		Apply(done);
		if (done >= 1f) {
			Destroy(this);
			if (args.Contains("oncomplete"))
				gameObject.SendMessage((string)args["oncomplete"]);
		}
	}

	void Apply(float done)
	{
		// Progress is applied linearly here whatever easetype is passed, while iTween's own
		// default ease is easeOutExpo.
		Vector3 now = Vector3.Lerp(from, to, done);
		if (kind == "scale")
			transform.localScale = now;
		else if (kind == "move")
			transform.position = now;
		else if (kind == "fade" && GetComponent<Image>())
			GetComponent<Image>().color.a = now.x;
		else if (kind == "value" && args.Contains("onupdate") && elapsed >= delay)
			gameObject.SendMessage((string)args["onupdate"], now.x);
	}
}
