// Stand-in for the iTween plug-in (not here): a small tween engine on the engine stand-in's frame loop.
// Each tween is a component of its target; every ease type follows a straight line.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour {

	public enum EaseType { linear, easeInQuad, easeOutQuad, easeInCirc, easeOutCirc, easeInOutBounce }
	/// <summary>
	/// Unlike iTween, whose LoopType also has pingPong, this stub only has none and loop, and any
	/// looptype other than loop ends the tween.
	/// </summary>
	public enum LoopType { none, loop }

	string kind;
	Hashtable args = new Hashtable();
	Vector3 amount;
	float time;
	float elapsed;

	public static void ScaleAdd(GameObject target, Hashtable args) {
		launch(target, "scale", args);
	}

	public static void ScaleAdd(GameObject target, Vector3 amount, float time) {
		launch(target, "scale", new Hashtable { { "amount", amount }, { "time", time } });
	}

	public static void MoveAdd(GameObject target, Vector3 amount, float time) {
		launch(target, "move", new Hashtable { { "amount", amount }, { "time", time } });
	}

	public static void RotateAdd(GameObject target, Hashtable args) {
		launch(target, "rotate", args);
	}

	public static void RotateAdd(GameObject target, Vector3 amount, float time) {
		launch(target, "rotate", new Hashtable { { "amount", amount }, { "time", time } });
	}

	public static void PunchPosition(GameObject target, Hashtable args) {
		launch(target, "punchposition", args);
	}

	public static void PunchRotation(GameObject target, Hashtable args) {
		launch(target, "punchrotation", args);
	}

	public static void ValueTo(GameObject target, Hashtable args) {
		launch(target, "value", args);
	}

	// a step toward x, of this frame's share of the time
	public static void MoveUpdate(GameObject target, Hashtable args) {
		Hashtable keys = lower(args);
		Vector3 position = target.transform.position;
		// Only the x key is followed here, and a missing x counts as 0; iTween's MoveUpdate also
		// takes position, y and z.
		position.x += (Convert.ToSingle(keys["x"]) - position.x) * Mathf.Clamp(Time.deltaTime / Convert.ToSingle(keys["time"] ?? 1f), 0f, 1f);
		target.transform.position = position;
	}

	static Hashtable lower(Hashtable args) {
		Hashtable keys = new Hashtable();
		foreach (DictionaryEntry entry in args) {
			keys[((string)entry.Key).ToLower()] = entry.Value;
		}
		return keys;
	}

	static void launch(GameObject target, string kind, Hashtable args) {
		iTween tween = target.AddComponent<iTween>();
		tween.kind = kind;
		tween.args = lower(args);
		tween.amount = tween.args["amount"] is Vector3 ? (Vector3)tween.args["amount"] : new Vector3(0, 0, 0);
		if (tween.args["time"] != null) {
			tween.time = Convert.ToSingle(tween.args["time"]);
		} else {
			tween.time = tween.args["speed"] != null ? tween.amount.magnitude / Convert.ToSingle(tween.args["speed"]) : 1f;
		}
	}

	void Update() {
		float before = progress();
		elapsed = Math.Min(elapsed + Time.deltaTime, time);
		Vector3 change = amount * (progress() - before);
		switch (kind) {
			case "scale":
				transform.localScale += change;
				break;
			case "move":
			case "punchposition":
				transform.position += change;
				break;
			case "rotate":
			case "punchrotation":
				transform.Rotate(change.x, change.y, change.z, args["space"] is Space ? (Space)args["space"] : Space.Self);
				break;
			case "value":
				float from = Convert.ToSingle(args["from"]);
				send("onupdate", from + (Convert.ToSingle(args["to"]) - from) * progress());
				break;
		}
		if (elapsed < time) {
			return;
		}
		if (Equals(args["looptype"], LoopType.loop)) {
			elapsed = 0;
			return;
		}
		send("oncomplete", null);
		Destroy(this);
	}

	// a punch shakes out and back to where it began
	float progress() {
		float done = time > 0 ? elapsed / time : 1;
		return kind.StartsWith("punch") ? (float)(Math.Sin(done * Math.PI * 4) * (1 - done)) : done;
	}

	void send(string key, object value) {
		if (args[key] != null) {
			(args[key + "target"] as GameObject ?? gameObject).SendMessage((string)args[key], value);
		}
	}
}
