// The start: loads the splash scene and plays the game from commands read one a line on standard input.
using System;
using System.Linq;
using UnityEngine;
using UnityStandIn;

// Runs before Engine.Load, which throws ArgumentException for any scene name missing from
// Engine.Scenes.
Scenes.Register();
Engine.Load("logo");
string line;
while ((line = Console.ReadLine()) != null)
{
	string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
	if (w.Length == 0 || w[0].StartsWith("#")) continue;
	float F(int i) => float.Parse(w[i], System.Globalization.CultureInfo.InvariantCulture);
	// GUI points have their origin at the top left, touches at the bottom left.
	Vector2 At(int i) => new Vector2(F(i), Screen.height - F(i + 1));
	switch (w[0])
	{
		case "frames":
			// F(1) is parsed again on each pass and compared as a float, so "frames 2.5" runs
			// three frames.
			for (int i = 0; i < F(1); i++) Engine.Frame();
			break;
		case "tap":
			// A tap spans two frames, Began then Ended, because GUI buttons click on the Ended
			// frame's mouseUp; with the 480 by 800 screen, "tap 100 200" touches at (100, 600).
			Engine.Touch(TouchPhase.Began, At(1)); Engine.Frame();
			Engine.Touch(TouchPhase.Ended, At(1)); Engine.Frame();
			break;
		case "drag":
			Vector2 a = At(1), b = At(3);
			Engine.Touch(TouchPhase.Began, a); Engine.Frame();
			// Four Moved touches at quarter steps, one frame each; for "drag 0 0 100 0" their x
			// values are 25, 50, 75 and 100.
			for (int i = 1; i <= 4; i++) { Engine.Touch(TouchPhase.Moved, new Vector2(a.x + (b.x - a.x) * i / 4, a.y + (b.y - a.y) * i / 4)); Engine.Frame(); }
			Engine.Touch(TouchPhase.Ended, b); Engine.Frame();
			break;
		case "key":
			Engine.Key(Enum.Parse<KeyCode>(w[1])); Engine.Frame();
			break;
		case "pause":
			// Sent at once, with no frame run, over a copy of the object list.
			foreach (GameObject g in Engine.Objects.ToList()) g.SendMessage("OnApplicationPause");
			break;
		case "send":
			GameObject target = w.Length > 2 ? Engine.Objects.FirstOrDefault(g => g.name == w[1]) : null;
			if (target) target.SendMessage(w[2]);
			else Console.WriteLine("send OBJECT METHOD: no such object in this scene");
			break;
		case "screen":
			foreach (Drawn d in Engine.Drawn) Console.WriteLine("  " + d);
			Camera cam = Camera.main;
			if (cam == null) break;
			foreach (GameObject g in Engine.Objects.Where(g => g.renderer))
			{
				Vector3 p = cam.WorldToScreenPoint(g.transform.position);
				// p.z > 0 keeps only objects in front of the camera; the printed y is turned back
				// into top-left GUI coordinates.
				if (p.z > 0 && p.x >= 0 && p.x <= Screen.width && p.y >= 0 && p.y <= Screen.height)
					Console.WriteLine($"  object {g.name} {g.tag} at ({p.x:0}, {Screen.height - p.y:0}) {g.renderer.material.mainTexture?.name}");
			}
			break;
		default:
			Console.WriteLine("commands: frames N, tap X Y, drag X1 Y1 X2 Y2, key Escape, pause, send OBJECT METHOD, screen");
			break;
	}
}
