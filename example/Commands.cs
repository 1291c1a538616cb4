using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Threading;
using UnityEngine;
using UnityEngine.UI;

/// <summary>A button of a scene: Unity's onClick, wired by the scene builder to the handler the code means.</summary>
public class HostButton : MonoBehaviour
{
	public Action<GameObject> onClick;
}

/// <summary>Runs queued input inside a frame, as Unity's event system does (a level load then waits for the frame's end).</summary>
public class HostInput : MonoBehaviour
{
	internal static readonly Queue<Action> queue = new Queue<Action>();

	void Update()
	{
		while (queue.Count > 0) queue.Dequeue()();
	}
}

/// <summary>The typed commands: wait, press, buttons, hold, swipe, pause, resume, show, quit.</summary>
public static class Commands
{
	static GameObject host;

	/// <summary>Set by quit: the program ends.</summary>
	public static bool Quitting;

	public static void Execute(string line)
	{
		string[] p = line.Trim().Split((char[])null, 2, StringSplitOptions.RemoveEmptyEntries);
		if (p.Length == 0 || p[0].StartsWith("#")) return;
		string arg = p.Length > 1 ? p[1].Trim() : "";
		string[] a = arg.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
		try
		{
			Dispatch(p[0], arg, a, line);
		}
		catch (FormatException)
		{
			EngineHost.Record("host", "bad number in: " + line);
		}
	}

	static void Dispatch(string command, string arg, string[] a, string line)
	{
		switch (command)
		{
			case "wait": Run(Num(arg)); break;
			case "press": Press(arg); break;
			case "buttons": EngineHost.Record("buttons", string.Join(", ", Buttons().Select(b => b.name))); break;
			case "hold": Hold(a.Length > 0 && a[0] == "left" ? "l" : "r", a.Length > 1 ? Num(a[1]) : 1f); break;
			case "swipe": Swipe(arg == "left"); break;
			case "pause": EngineHost.SendApplicationPause(true); break;
			case "resume": EngineHost.SendApplicationPause(false); break;
			case "show": Show(); break;
			case "quit": EngineHost.SendApplicationQuit(); Quitting = true; break;
			default: EngineHost.Record("host", "unknown command: " + line); break;
		}
	}

	/// <summary>One frame; a web request in flight is let finish first (up to 10 s), so the server answers within a frame.</summary>
	public static void Step()
	{
		Stopwatch sw = Stopwatch.StartNew();
		while (sw.ElapsedMilliseconds < 10000 && EngineHost.Pending)
		{
			Thread.Sleep(1);
		}
		EngineHost.Step();
	}

	static void Run(float seconds)
	{
		for (int i = (int)Math.Round(seconds * 60); i > 0; i--) Step();
	}

	static float Num(string s) => float.Parse(s, CultureInfo.InvariantCulture);

	/// <summary>Runs an action inside the next frame.</summary>
	static void InFrame(Action action)
	{
		if (!host)
		{
			host = new GameObject("HostInput");
			host.AddComponent<HostInput>();
			UnityEngine.Object.DontDestroyOnLoad(host);
		}
		HostInput.queue.Enqueue(action);
		Step();
	}

	static bool Visible(GameObject go)
	{
		Vector3 s = go.transform.lossyScale;
		return go.activeInHierarchy && s.x != 0 && s.y != 0;
	}

	static IEnumerable<HostButton> Buttons() =>
		EngineHost.Objects.Where(Visible).Select(g => g.GetComponent<HostButton>()).Where(b => b && b.enabled);

	static void Press(string name)
	{
		HostButton b = Buttons().FirstOrDefault(x => x.name == name);
		if (!b)
		{
			EngineHost.Record("host", "no button " + name + " on this screen");
			return;
		}
		InFrame(() =>
		{
			b.SendMessage("OnClick");
			if (b && b.onClick != null) b.onClick(b.gameObject);
		});
	}

	/// <summary>A steering button held: MoveStart, a turn every 0.1 s while held, MoveEnd.</summary>
	static void Hold(string side, float seconds)
	{
		if (!Buttons().Any(b => b.name == (side == "l" ? "Left" : "Right")))
		{
			EngineHost.Record("host", "no steering button on this screen");
			return;
		}
		float direction = side == "l" ? -1f : 1f;
		for (int i = 0; i < Math.Max(1, Math.Round(seconds * 60)); i++)
		{
			bool first = i == 0;
			if (i % 6 == 0) InFrame(() => { MyGameManager gm = MyGameManager.gameManager; if (!gm) return; if (first) gm.MoveStart(side); gm.RotatePlayer(direction); });
			else Step();
		}
		InFrame(() => { if (MyGameManager.gameManager) MyGameManager.gameManager.MoveEnd(side); });
	}

	/// <summary>A quick drag across half the screen; "left" moves the finger toward smaller x.</summary>
	static void Swipe(bool left)
	{
		Vector3 from = new Vector3(Screen.width * (left ? 0.8f : 0.2f), Screen.height * 0.5f, 0);
		Vector3 to = new Vector3(Screen.width * (left ? 0.2f : 0.8f), from.y, 0);
		EngineHost.SetMouse(from, true);
		Step();
		EngineHost.SetMouse(to, true);
		Step();
		EngineHost.SetMouse(to, false);
		Step();
	}

	/// <summary>The object's name, after the button it is part of.</summary>
	static string Name(GameObject go)
	{
		for (Transform t = go.transform.parent; t != null; t = t.parent)
			if (t.GetComponent<HostButton>()) return t.name + "/" + go.name;
		return go.name;
	}

	/// <summary>The scene's name, then every visible Text and Slider.</summary>
	static void Show()
	{
		EngineHost.Record("screen", Application.loadedLevelName);
		foreach (GameObject go in EngineHost.Objects.Where(Visible))
		{
			Text t = go.GetComponent<Text>();
			if (t && t.enabled && !string.IsNullOrEmpty(t.text)) EngineHost.Record("text", Name(go) + ": " + t.text.Replace("\n", " / "));
			Slider s = go.GetComponent<Slider>();
			if (s && s.enabled) EngineHost.Record("slider", Name(go) + ": " + s.value.ToString("0.00", CultureInfo.InvariantCulture));
		}
	}
}
