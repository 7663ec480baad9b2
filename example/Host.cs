// The host program: it does the Unity engine's part for the game's scripts. It builds each scene's
// objects in code, named as the scripts look them up, and plays frames on the UnityEngine stand-in
// from commands typed one a line.
using System;
using System.Linq;
using UnityEngine;

public static class Host
{
	public static readonly string[] Levels = { "Home_Scene", "LevelSelection", "Level_1", "Level_2", "Level_3", "Level_4", "Level_5", "Level_6", "Level_7", "Level_8" };

	static GameObject Make(string name, float x = 0, float y = 0, float z = 0)
	{
		var obj = new GameObject(name);
		obj.transform.position = new Vector3(x, y, z);
		return obj;
	}

	static GameObject Trigger(string name, float x)
	{
		var obj = Make(name, x, 9);
		obj.AddComponent<Collider>().isTrigger = true;
		return obj;
	}

	/// <summary>Builds the objects of a scene by its name: the stand-in's scene builder.</summary>
	public static void Build(string scene)
	{
		Make("back").AddComponent<back_btn_pressed>();
		if (scene == "Home_Scene")
			Make("play").AddComponent<Play>();
		else if (scene == "LevelSelection")
			for (int n = 1; n <= 8; n++)
				Make("Level" + n).AddComponent<LevelSelection>();
		else
		{
			var brick = new GameObject("brick", false);
			brick.AddComponent<Collider>();
			brick.AddComponent<BrickInfo>();
			Make("grid").AddComponent<GridCreator>().brickPrefab = brick;
			// Row 0 of the grid is at y 8: the hero stands on it, on brick_0_4.
			var hero = Make("Hero", -10, 9);
			hero.AddComponent<Collider>();
			hero.AddComponent<Rigidbody>();
			hero.AddComponent<Animator>();
			hero.AddComponent<Raycast>();
			foreach (var arrow in new[] { "BtnRightArrow", "BtnLeftArrow" })
				Make(arrow).AddComponent<CharController>().player = hero;
			Make("dig").AddComponent<DestroyBrick>();
			Trigger("key", -4).AddComponent<OpenDoor>();
			Trigger("Door", 4);
			Make("Level complete scene", 0, 30, -1);
			Make("Level failed scene", 0, -30, -2);
			foreach (var button in new[] { "next", "replay", "home", "BtnBack" })
				Make(button).AddComponent<BtnClicks>();
			Make("LevelArrayCreator").AddComponent<LevelArrayCreator>();
		}
	}

	static GameObject Named(string name)
	{
		var obj = GameObject.Find(name);
		if (obj == null)
			Console.WriteLine("no " + name);
		return obj;
	}

	/// <summary>Carries out one typed command: key, click, wait, move or show.</summary>
	public static void Command(string line)
	{
		var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		var name = string.Join(" ", words.Skip(1));
		GameObject obj;
		if (words.Length == 0)
			return;
		if (words[0] == "key" && Enum.TryParse(name, out KeyCode key))
			Application.Frame(key);
		else if (words[0] == "click" && words.Length == 1)
			Application.Frame(null, true);
		else if (words[0] == "click")
		{
			if ((obj = Named(name)) != null)
				Application.Frame(null, true, obj);
		}
		else if (words[0] == "wait" && int.TryParse(name, out int frames))
			for (int i = 0; i < frames && !Application.quit; i++)
				Application.Frame();
		else if (words[0] == "move" && words.Length > 3 && float.TryParse(words[^2], out float x) && float.TryParse(words[^1], out float y))
		{
			if ((obj = Named(string.Join(" ", words[1..^2]))) == null)
				return;
			obj.transform.position = new Vector3(x, y, obj.transform.position.z);
			Application.Frame();
		}
		else if (words[0] == "show")
		{
			if ((obj = Named(name)) == null)
				return;
			Console.Write(name + " at " + obj.transform.position);
			if (name == "Hero")
				Console.Write(" velocity " + obj.rigidbody.velocity + " rotation " + obj.transform.rotation + " mCharDir " + CharController.mCharDir + " allowWalk " + obj.GetComponent<Animator>().GetBool("allowWalk"));
			Console.WriteLine();
		}
		else
			Console.WriteLine("unknown command: " + line);
	}

	static void Main()
	{
		Application.Begin(Levels, scene => { Console.WriteLine("scene " + scene); Build(scene); }, "Home_Scene");
		string line;
		while (!Application.quit && (line = Console.ReadLine()) != null)
			Command(line);
	}
}
