// The start: builds the scenes in code, loads Menu and plays from commands read one a line.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Program {
	public static void Main() {
		Scenes.Register();
		Application.LoadLevel("Menu");
		Console.WriteLine("Commands: load SCENE, press|release|tap|touch|lift|look NAME, set NAME FIELD VALUE, wait SECONDS");
		for (string line; (line = Console.ReadLine()) != null;) {
			try {
				Command(line);
			} catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException) {
				Console.WriteLine("Can't read '" + line + "'");
			}
		}
		// the Unity player writes the prefs when it quits
		PlayerPrefs.Save();
	}

	static readonly Dictionary<string, Action<GameObject, string[]>> onObject = new Dictionary<string, Action<GameObject, string[]>> {
		["press"] = (o, word) => Engine.Mouse(o, "OnMouseDown"),
		["release"] = (o, word) => Engine.Mouse(o, "OnMouseUp", "OnMouseUpAsButton"),
		["tap"] = (o, word) => Engine.Mouse(o, "OnMouseDown", "OnMouseUp", "OnMouseUpAsButton"),
		["touch"] = (o, word) => Engine.Touch(TouchPhase.Began, o.transform.position),
		["lift"] = (o, word) => Engine.Touch(TouchPhase.Ended, o.transform.position),
		["look"] = (o, word) => Console.WriteLine(Look(o)),
		["set"] = (o, word) => Set(o, word[2], word[3]),
	};

	public static void Command(string line) {
		string[] word = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (word.Length == 0) return;
		if (word[0] == "load") {
			Application.LoadLevel(word[1]);
		} else if (word[0] == "wait") {
			Engine.Run(float.Parse(word[1]));
		} else if (!onObject.ContainsKey(word[0])) {
			Console.WriteLine("Unknown command '" + word[0] + "'");
		} else {
			// look and set reach hidden objects too; the mouse and touches only shown ones
			GameObject target = word[0] == "look" || word[0] == "set" ? Scenes.Find(word[1]) : GameObject.Find(word[1]);
			if (target == null) Console.WriteLine("No object named '" + word[1] + "' here");
			else onObject[word[0]](target, word);
		}
	}

	// what the inspector does: a public field of one of the object's scripts
	static void Set(GameObject target, string field, string value) {
		bool found = false;
		foreach (MonoBehaviour script in UnityEngine.Object.FindObjectsOfType<MonoBehaviour>().Where(s => s.gameObject == target)) {
			FieldInfo f = script.GetType().GetField(field);
			if (f != null) f.SetValue(script, Convert.ChangeType(value, f.FieldType));
			found |= f != null;
		}
		if (!found) Console.WriteLine("No field named '" + field + "' on " + target.name);
	}

	// the object as a frame would show it: with the scene's scripts started
	static string Look(GameObject o) {
		Engine.StartScripts();
		string text = o.name + (o.activeInHierarchy ? " active" : " inactive") + " at " + o.transform.position + " scale " + o.transform.localScale;
		if (o.GetComponent<TextMesh>()) text += " text \"" + o.GetComponent<TextMesh>().text.Replace("\n", "\\n") + "\"";
		SpriteRenderer sprite = o.GetComponent<SpriteRenderer>();
		if (sprite) text += " sprite " + (sprite.sprite ? sprite.sprite.name : "none") + " colour " + sprite.color;
		Renderer renderer = o.GetComponent<Renderer>();
		if (renderer) text += " layer " + renderer.sortingLayerName + " order " + renderer.sortingOrder;
		Animator animator = o.GetComponent<Animator>();
		if (animator) text += " parameters {" + string.Join(", ", animator.parameters.Select(p => p.Key + "=" + p.Value)) + "} triggers [" + string.Join(", ", animator.triggers) + "]";
		return text;
	}
}
