using System;
using UnityEngine;

// Does the engine's part: builds the menu's object as its scene would, then runs one frame for each input line.
public static class Program
{
	public static MainMenn Setup()
	{
		Screen.width = 1280;
		Screen.height = 720;
		var menuObject = new GameObject();
		menuObject.AddComponent<AudioSource>();
		var menu = menuObject.AddComponent<MainMenn>();
		// textures, styles, the click sound and the skin are blank placeholders named after their fields
		foreach (var field in typeof(MainMenn).GetFields())
			if (typeof(UnityEngine.Object).IsAssignableFrom(field.FieldType))
			{
				var asset = (UnityEngine.Object)Activator.CreateInstance(field.FieldType);
				asset.name = field.Name;
				field.SetValue(menu, asset);
			}
		menu.guiSkin.customStyles = new[] { new GUIStyle { name = "customStyles[0]" }, new GUIStyle { name = "customStyles[1]" } };
		menu.Awake();
		menu.Start();
		return menu;
	}

	// line: "click X Y", "key NAME", "wait S", or anything else for a plain frame
	public static void Frame(MainMenn menu, string line)
	{
		var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		var command = words.Length > 0 ? words[0] : "";
		GUI.click = command == "click" ? new Vector2(float.Parse(words[1]), float.Parse(words[2])) : null;
		Input.pressed = command == "key" ? Enum.Parse<KeyCode>(words[1]) : KeyCode.None;
		if (command == "wait")
			Time.time += float.Parse(words[1]);
		menu.Update();
		menu.RunCoroutines();
		Console.WriteLine("time " + Time.time + " volume " + menu.GetComponent<AudioSource>().volume);
		menu.OnGUI();
	}

	public static void Main()
	{
		var menu = Setup();
		string line;
		while (!Application.hasQuit && (line = Console.ReadLine()) != null)
			Frame(menu, line);
	}
}
