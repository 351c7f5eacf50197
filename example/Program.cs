// The host program: it does the Unity player's part for the game in src/ on the engine stand-in
// (stubs/UnityEngine) and no more. It builds the scenes (Scenes.cs), runs the frames, and reads a player's
// commands from standard input, a line each, until "quit" or the input's end.
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
	public static void Main(string[] args)
	{
		Scenes.Register();
		Host.LoadScene(args.Length > 0 && args[0] == "menu" ? "menu" : "loading");
		Host.Step();
		string line;
		while (!Host.HasQuit && (line = Console.ReadLine()) != null)
		{
			string[] words = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0) continue;
			Console.WriteLine("> " + line.Trim());
			string arg = words.Length > 1 ? words[1] : "";
			switch (words[0])
			{
				case "wait": Host.Wait(Number(arg)); break;
				case "click": if (!Host.Click(arg)) Console.WriteLine("no button " + arg + " on show"); break;
				case "hold": Hold(arg); break;
				case "release": Release(); break;
				case "axis":
					string[] axis = arg.Split(' ');
					Host.SetAxis(axis[0], Number(axis.Length > 1 ? axis[1] : "0"));
					Host.Step();
					break;
				case "key":
					if (!Enum.TryParse(arg, out KeyCode key)) { Console.WriteLine("no key " + arg); break; }
					Host.PressKey(key);
					Host.Step();
					Host.ReleaseKey(key);
					break;
				case "show": Show(); break;
				case "quit": return;
				default: Console.WriteLine("commands: wait S, click NAME, hold NAME, release, axis NAME VALUE, key NAME, show, quit"); break;
			}
		}
	}

	static float Number(string s) => float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out float f) ? f : 0;

	// the mouse goes down on the object where "HUD camara" sees it (the pedals and the horn), and stays down
	public static void Hold(string name)
	{
		GameObject target = Host.Find(name) ?? Host.Find(name + "(Clone)");
		GameObject camera = Host.Find("HUD camara");
		if (target == null || camera == null) { Console.WriteLine("no " + name + " on show"); return; }
		Host.MouseDown(Host.ScreenPoint(camera.GetComponent<Camera>(), target.transform.position));
		Host.Step();
	}

	public static void Release()
	{
		Host.MouseUp();
		Host.Step();
	}

	// the screens on show first, then the texts outside them
	static void Show()
	{
		string screens = "", texts = "";
		foreach (GameObject go in Host.Objects())
		{
			if (go.transform.parent != null) continue;
			string found = Texts(go.transform);
			if (go.GetComponent<Canvas>() != null || go.GetComponent<MenuItemManager>() != null)
				screens += "screen " + go.name + found + "\n";
			else if (found != "")
				texts += "text " + go.name + found + "\n";
		}
		Console.Write(screens + texts);
		Console.WriteLine("money: " + PlayerPrefs.GetInt("Money"));
		GameObject car = GameObject.FindWithTag("Player");
		if (car != null)
			Console.WriteLine("car: position " + car.transform.position + ", speed " + car.GetComponent<Carmove>()._fCarSpeed.ToString("0.0"));
	}

	static string Texts(Transform t)
	{
		string texts = "";
		if (t.GetComponent<Text>() != null) texts += " | " + t.name + ": " + t.GetComponent<Text>().text;
		if (t.GetComponent<TextMesh>() != null) texts += " | " + t.name + ": " + t.GetComponent<TextMesh>().text;
		if (t.GetComponent<Menu>() != null && t.GetComponent<MenuItemManager>() == null)
			texts += " | " + t.name + " at " + t.position + ", scale " + t.localScale.x.ToString("0.00")
				+ (t.GetComponent<SpriteRenderer>() != null ? ", sprite " + t.GetComponent<SpriteRenderer>().sprite?.name : "");
		foreach (Transform child in t) texts += Texts(child);
		return texts;
	}
}
