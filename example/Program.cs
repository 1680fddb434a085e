// Plays the engine's part for the level-select scene: builds the scene in code, sends the engine's
// messages, and turns typed lines into clicks and keys. Usage: example DATA_FOLDER < lines
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Scene
{
	/// <summary>
	/// Set by Build; Step calls its page and level handlers directly once the matching button
	/// passes the Pressable check.
	/// </summary>
	public static MapSelector selector;

	/// <summary>
	/// Every object is created before Awake and Start are sent, so each one receives both messages;
	/// the closing Frame prints the opening state.
	/// </summary>
	public static void Build(string dataFolder)
	{
		GameObject.scene.Clear();
		Application.persistentDataPath = dataFolder;
		// Null means no scene change yet; Frame and Main test it to stop once a script loads
		// another level.
		Application.loadedLevelName = null;
		var panel = new GameObject("Panel", typeof(ScrollRect));
		var pages = new GameObject("Panel_Number");
		var maps = new RectTransform[3];
		for (int m = 0; m < 3; m++) {
			var map = new GameObject("map" + m, typeof(RectTransform));
			map.transform.parent = panel.transform;
			maps[m] = (RectTransform)map.transform;
			// Level buttons are named by their global number: map m holds m*20+1 to m*20+20, so
			// map1 holds 21 to 40.
			for (int n = 1; n <= 20; n++)
				new GameObject((m * 20 + n).ToString(), typeof(Image), typeof(Button)).transform.parent = map.transform;
			// Page buttons are named 1 to 3, one per map; Step subtracts one from the name to get
			// the map index.
			new GameObject((m + 1).ToString(), typeof(Image), typeof(Button)).transform.parent = pages.transform;
		}
		selector = new GameObject("MapSelector", typeof(MapSelector), typeof(levelLockOpen)).GetComponent<MapSelector>();
		selector.Bong1 = new Sprite { name = "Bong1" };
		selector.Bong2 = new Sprite { name = "Bong2" };
		selector.Bong3 = new Sprite { name = "Bong3" };
		selector.MapsRect = maps;
		new GameObject("Main Camera", typeof(Camera)).GetComponent<Camera>().aspect = 1.5f;
		var sound = new GameObject("sound", typeof(SpriteRenderer), typeof(click_nhac));
		sound.GetComponent<SpriteRenderer>().sprite = new Sprite { name = "sound_on" };
		sound.GetComponent<click_nhac>().newsss = new Sprite { name = "sound_off" };
		new GameObject("more", typeof(AudioSource), typeof(more));
		var left = new GameObject("left", typeof(marginBottomLeft)).GetComponent<marginBottomLeft>();
		left.marginLeft = 1;
		left.marginBottom = -1;
		var right = new GameObject("right", typeof(marginBottomRight)).GetComponent<marginBottomRight>();
		right.marginRight = -1;
		right.marginBottom = -1;
		Send("Awake");
		Send("Start");
		Frame();
	}

	static void Send(string message)
	{
		// Indexed rather than foreach: a handler that calls LoadLevel empties the list, which ends
		// this loop instead of throwing for a modified collection.
		for (int i = 0; i < GameObject.scene.Count; i++)
			GameObject.scene[i].SendMessage(message);
	}

	/// <summary>
	/// A missing name, a button under a hidden map or page, or one a script has disabled cannot be
	/// pressed.
	/// </summary>
	static bool Pressable(Transform button) =>
		button != null && button.gameObject.activeInHierarchy && button.GetComponent<Button>().enabled;

	public static Transform Child(string parent, string name) =>
		GameObject.Find(parent)?.transform.Cast<Transform>().FirstOrDefault(t => t.name == name);

	/// <summary>
	/// Takes the first active map under Panel; First throws if every map is hidden.
	/// </summary>
	public static string ShownMap() =>
		GameObject.Find("Panel").transform.Cast<Transform>().First(t => t.gameObject.activeSelf).name;

	public static void Step(string line)
	{
		// Splits at the first space only; an empty or unknown command still runs one frame, which
		// the tests use to advance time.
		string[] words = line.Split(' ', 2);
		string arg = words.Length > 1 ? words[1].Trim() : "";
		// The checks run before int.Parse, so a name that matches no pressable button is never
		// parsed.
		if (words[0] == "page" && Pressable(Child("Panel_Number", arg)))
			selector.PageClick(int.Parse(arg) - 1);
		else if (words[0] == "level" && Pressable(Child(ShownMap(), arg)))
			selector.OnClick(int.Parse(arg));
		else if (words[0] == "click") {
			GameObject.Find(arg)?.SendMessage("OnMouseDown");
			GameObject.Find(arg)?.SendMessage("OnMouseUp");
		} else if (words[0] == "key")
			Input.pressed = Enum.Parse<KeyCode>(arg);
		Frame();
		// Cleared after the frame, so GetKeyDown reports the key for this one Update only.
		Input.pressed = null;
	}

	static void Frame()
	{
		Send("Update");
		// After a level load the scene list is empty, so the lookups below would find nothing;
		// printing stops here.
		if (Application.loadedLevelName != null)
			return;
		Console.WriteLine("map shown: " + ShownMap() + ", scroll content: " + GameObject.Find("Panel").GetComponent<ScrollRect>().content.name);
		Console.WriteLine("levels: " + string.Join(", ", Child("Panel", ShownMap()).Cast<Transform>().Select(t =>
			t.name + " " + t.GetComponent<Image>().sprite.name + (t.GetComponent<Button>().enabled ? "" : " disabled"))));
		Console.WriteLine("pages: " + string.Join(", ", GameObject.Find("Panel_Number").transform.Cast<Transform>().Select(t => {
			Color c = t.GetComponent<Image>().color;
			return $"{t.name} ({c.r}, {c.g}, {c.b})" + (t.GetComponent<Button>().enabled ? "" : " disabled");
		})));
		Console.WriteLine($"sound: {GameObject.Find("sound").GetComponent<SpriteRenderer>().sprite.name}, AudioListener.pause {AudioListener.pause}");
		Console.WriteLine($"anchors: left {GameObject.Find("left").transform.position}, right {GameObject.Find("right").transform.position}");
	}

	static void Main(string[] args)
	{
		// args[0] is the data folder; the loop ends at end of input or as soon as a level loads.
		Build(args[0]);
		string line;
		while (Application.loadedLevelName == null && (line = Console.ReadLine()) != null)
			Step(line);
	}
}
