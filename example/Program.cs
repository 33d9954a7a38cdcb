// The host: starts the game at its first scene, Load, keeps the save in prefs.txt, and reads commands
// from standard input, one a line: wait S, key K, click NAME, scene NAME, show NAME.
using System;
using System.Globalization;
using UnityEngine;

Engine.Builder = Scenes.Build;
PlayerPrefs.Open("prefs.txt");
Engine.LoadScene("Load");
string line;
while (!Engine.quit && (line = Console.ReadLine()) != null)
{
	string[] words = line.Trim().Split(' ', 2);
	string argument = words.Length > 1 ? words[1] : "";
	switch (words[0])
	{
		case "wait": Engine.Run(float.Parse(argument, CultureInfo.InvariantCulture)); break;
		case "key": Engine.Press(Enum.Parse<KeyCode>(argument)); break;
		case "click": if (!Engine.Click(argument)) Engine.Print("no active object " + argument); break;
		case "scene": Engine.LoadScene(argument); break;
		case "show": Engine.Show(argument); break;
		case "": break;
		default: Engine.Print("unknown command " + line); break;
	}
}
PlayerPrefs.Save();
