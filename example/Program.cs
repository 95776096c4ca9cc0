// The example host: starts the game at scene 0 and plays it from typed commands, one a line (README).
using System;
using System.Linq;
using System.Reflection;
using ControlFreak2;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class Program {
	public static void Main () {
		Scenes.Register ();
		Engine.Load (0);
		// Reading stops at the end of input or once a command or a scene has set Engine.quit; the
		// check after the loop then quits only when nothing has yet, so Quit's save of the
		// PlayerPrefs runs once.
		for (string line; !Engine.quit && (line = Console.ReadLine ()) != null; ) {
			// A split count of 2 keeps everything after the first space as one argument, so
			// "Class.method some text" passes "some text" whole and a bare command gets a null
			// argument.
			string[] words = line.Trim ().Split (' ', 2);
			string arg = words.Length > 1 ? words[1] : null;
			try {
				switch (words[0]) {
				case "":
					break;
				case "wait":
					// Seconds become whole frames of Scenes.step by rounding to even: with a step
					// of 0.5, "wait 1.25" gives 2.5 and runs 2 frames. Waiting stops early if a
					// frame quits.
					for (int i = (int)Math.Round (float.Parse (arg) / Scenes.step); i > 0 && !Engine.quit; i--) {
						Engine.Frame (Scenes.step);
					}
					break;
				case "press":
					CF2Input.Press (int.Parse (arg));
					break;
				case "release":
					CF2Input.Release (int.Parse (arg));
					break;
				case "show":
					Show ();
					break;
				case "prefs":
					foreach (var p in Engine.prefs.OrderBy (p => p.Key)) {
						Console.WriteLine (p.Key + "=" + p.Value);
					}
					break;
				default:
					Call (words[0], arg);
					break;
				}
			} catch (Exception e) {
				// Reflection wraps an exception thrown inside a script in a
				// TargetInvocationException, so the inner message is printed; a bad number given
				// to a parse fails the same way, and the loop reads the next line.
				Console.WriteLine (line + ": " + (e.InnerException ?? e).Message);
			}
		}
		if (!Engine.quit) {
			Application.Quit ();
		}
	}

	// Class.method [argument]: as the button of that script in the loaded scene does.
	static void Call (string command, string arg) {
		string[] name = command.Split ('.');
		// Only the exact form Class.method is accepted, and the first active script whose type
		// name matches is used.
		MonoBehaviour script = name.Length == 2 ? Engine.Behaviours ().FirstOrDefault (b => b.GetType ().Name == name[0]) : null;
		MethodInfo method = script == null ? null : script.GetType ().GetMethod (name[1]);
		if (method == null) {
			Console.WriteLine ("no such command, active script or method: " + command);
			return;
		}
		// An int parameter parses the argument, a string takes it as given, and any other
		// parameter gets a new PointerEventData; Flush then applies a destruction or scene load as
		// a frame's end would.
		method.Invoke (script, method.GetParameters ().Select (p => p.ParameterType == typeof (int) ? int.Parse (arg)
			: p.ParameterType == typeof (string) ? arg : (object)new PointerEventData ()).ToArray ());
		Engine.Flush ();
	}

	static void Show () {
		Console.WriteLine ("scene " + Application.loadedLevel + " " + Engine.sceneNames[Application.loadedLevel]);
		Show (null, "");
		foreach (string d in Engine.drawn) {
			Console.WriteLine ("drawn " + d);
		}
	}

	static void Show (Transform parent, string indent) {
		// A null parent lists the root objects first; each one's active children follow, two
		// spaces deeper.
		foreach (GameObject o in Engine.Active ().Where (o => o.transform.parent == parent)) {
			Console.WriteLine (indent + o.name + string.Concat (o.GetComponents<Component> ().Select (Describe)));
			Show (o.transform, indent + "  ");
		}
	}

	static string Describe (Component c) {
		switch (c) {
		case Transform t:
			// Values at their defaults are left out: no position at the origin, no facing while
			// forward stays within about 0.8 degrees of +z, and no scale while x is 1.
			return (t.position.magnitude > 0 ? " at " + t.position : "") + (t.forward.z < 0.9999f ? " facing " + t.forward : "")
				+ (t.localScale.x != 1 ? " scale " + t.localScale : "");
		case Text text:
			return " \"" + text.text + "\"";
		case Slider slider:
			return " value=" + slider.value;
		case Button button:
			return button.interactable ? "" : " (not interactable)";
		case AudioSource sound:
			return (sound.isPlaying ? " playing" : "") + (sound.volume != 1 ? " volume=" + sound.volume : "");
		case Animator animator:
			return " state=" + animator.state + string.Concat (animator.bools.Select (b => " " + b.Key + "=" + b.Value));
		case Animation animation:
			return animation.state == null ? "" : " played=" + animation.state;
		case Camera camera:
			return " fov=" + camera.fieldOfView;
		case Rigidbody body:
			return body.velocity.magnitude > 0 ? " velocity=" + body.velocity : "";
		case Health health:
			return " health=" + health.health;
		case HealthArcade health:
			return " health=" + health.health;
		}
		return "";
	}
}
