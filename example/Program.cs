/*
 * Drives the scenes from standard input. Main loads saved preferences and builds the scene named
 * by the first argument; with no argument or an unknown name it builds the game. It then hands
 * each input line to Run and prints ">" after it. Run turns a command into Engine.Frame calls, a
 * SendMessage, or a listing from Screenshot, and Find and Path resolve objects by name or
 * hierarchy path for click and send. The loop ends at end of input or once Engine.Quitting is set,
 * and only then are preferences saved.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// Plays Unity's part: loads a scene, then takes one command a line and prints ">" after each.
/// </summary>
public static class Host
{
	public const string PrefsFile = "PlayerPrefs.json";

	public static void Main(string[] args)
	{
		PlayerPrefs.Load(PrefsFile);
		Load(args.Length > 0 ? args[0] : "game");
		string line;
		// Quitting is tested before reading, so a quit raised by the last command ends the loop
		// without consuming another line.
		while(!Engine.Quitting && (line = Console.ReadLine()) != null)
		{
			Run(line);
			Console.WriteLine(">");
		}
		PlayerPrefs.Save();
	}

	public static void Load(string scene)
	{
		switch(scene)
		{
			case "inventory":
				Engine.LoadScene(Scenes.Inventory);
				break;
			case "sdk":
				Engine.LoadScene(Scenes.Sdk);
				break;
			default:
				Engine.LoadScene(Scenes.Game);
				Scenes.Bgm.Play();
				break;
		}
		// One empty frame runs right after loading, so the scene has had a frame before the first
		// command arrives.
		Engine.Frame(new Touch[0], new KeyCode[0]);
	}

	public static void Run(string line)
	{
		// The split gives at most two pieces: "send Player Foo a b" gives the word "send" and the
		// rest "Player Foo a b". A blank line gives the word "" and falls into the empty case.
		string[] words = line.Trim().Split(new char[] { ' ' }, 2);
		string rest = words.Length > 1 ? words[1].Trim() : "";
		switch(words[0])
		{
			case "tap":
				if(rest != "left" && rest != "right")
				{
					Console.WriteLine("tap left or tap right");
					break;
				}
				// Left taps at a quarter of the width and right at three quarters, both at mid
				// height: on an 800 by 600 screen these are (200, 300) and (600, 300).
				Touch touch = new Touch { phase = TouchPhase.Began, position = new Vector2(Screen.width * (rest == "left" ? 0.25f : 0.75f), Screen.height / 2f) };
				Engine.Frame(new Touch[] { touch }, new KeyCode[0]);
				break;
			case "key":
				if(rest != "escape")
				{
					Console.WriteLine("no such key: " + rest);
					break;
				}
				Engine.Frame(new Touch[0], new KeyCode[] { KeyCode.Escape });
				break;
			case "click":
				Click(rest);
				break;
			case "send":
				// The split gives at most three pieces, so the argument may hold spaces: "Hud
				// SetText Game over" sends SetText with "Game over". A missing method name is
				// reported as a missing object.
				string[] parts = rest.Split(new char[] { ' ' }, 3);
				GameObject target = Find(parts[0]).FirstOrDefault();
				if(target == null || parts.Length < 2)
				{
					Console.WriteLine("no such object: " + parts[0]);
					break;
				}
				target.SendMessage(parts[1], parts.Length > 2 ? parts[2] : null);
				break;
			case "native":
				GameObject sdk = GameObject.Find("EvsarixGameObject");
				if(sdk == null)
				{
					Console.WriteLine("no such object: EvsarixGameObject");
					break;
				}
				sdk.SendMessage("HandleMessage", rest);
				break;
			case "wait":
				float seconds;
				if(!float.TryParse(rest, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds))
				{
					Console.WriteLine("not a number of seconds: " + rest);
					break;
				}
				// The frame count is seconds over FrameTime, rounded with Math.Round's default
				// round-half-to-even, so 2.5 frames gives 2. Zero or negative seconds run no
				// frames.
				for(int i = 0; i < Math.Round(seconds / Engine.FrameTime) && !Engine.Quitting; i++)
				{
					Engine.Frame(new Touch[0], new KeyCode[0]);
				}
				break;
			case "screen":
				foreach(string shown in Screenshot())
				{
					Console.WriteLine(shown);
				}
				break;
			case "":
				break;
			default:
				Console.WriteLine("unknown command: " + words[0]);
				break;
		}
	}

	/// <summary>
	/// NGUI's click: OnClick on the active object of that name or path whose collider is on.
	/// </summary>
	static void Click(string name)
	{
		List<GameObject> found = Find(name).ToList();
		GameObject hit = found.FirstOrDefault(g => g.collider != null && g.collider.enabled);
		if(hit == null)
		{
			Console.WriteLine(found.Count == 0 ? "no such object: " + name : "collider off: " + name);
			return;
		}
		hit.SendMessage("OnClick", null, SendMessageOptions.DontRequireReceiver);
	}

	static IEnumerable<GameObject> Find(string name)
	{
		// A name matches the object's own name, its full path or any tail of the path after a
		// slash: "UI/Title/Option" is found by "Option", "Title/Option" or the whole path.
		return Engine.Objects.Where(g => g.activeInHierarchy && (g.name == name || Path(g) == name || Path(g).EndsWith("/" + name)));
	}

	static string Path(GameObject g)
	{
		return g.transform.parent == null ? g.name : Path(g.transform.parent.gameObject) + "/" + g.name;
	}

	/// <summary>
	/// One line per active object that shows something; widgets outside the screen are not shown.
	/// </summary>
	public static List<string> Screenshot()
	{
		List<string> lines = new List<string>();
		foreach(GameObject g in Engine.Objects.Where(g => g.activeInHierarchy))
		{
			string shown = "";
			UIWidget widget = g.GetComponent<UIWidget>();
			Vector3 p = g.transform.position;
			if(widget != null && widget.enabled && widget.alpha > 0 && Math.Abs(p.x) <= Screen.width / 2 && Math.Abs(p.y) <= Screen.height / 2)
			{
				UILabel label = widget as UILabel;
				UISprite sprite = widget as UISprite;
				UITexture texture = widget as UITexture;
				shown += label != null ? ": \"" + label.text + "\"" : sprite != null ? " [" + sprite.spriteName + "]" : texture != null && texture.mainTexture != null ? " [" + texture.mainTexture.name + "]" : "";
			}
			TextMesh mesh = g.GetComponent<TextMesh>();
			if(mesh != null)
			{
				shown += ": \"" + mesh.text + "\"";
			}
			if(g.renderer != null && g.renderer.enabled)
			{
				shown += " " + p;
			}
			if(shown != "")
			{
				lines.Add(Path(g) + shown);
			}
		}
		return lines;
	}
}
