// The start program: it does the engine's part and no more. It builds the levels, then runs frames
// of 1/25 s from commands on standard input, one a line: a KeyCode name, click X, tap NAME
// [MESSAGE], wait SECONDS or look; the end of input quits.
using System;
using System.Globalization;
using UnityEngine;

Levels.Register();
Application.LoadLevel(0);
Engine.Frame();
string line;
while ((line = Console.ReadLine()) != null)
{
	string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
	KeyCode key;
	if (words.Length == 0)
		continue;
	if (words[0] == "wait" && words.Length == 2)
		Engine.Run(float.Parse(words[1], CultureInfo.InvariantCulture));
	else if (words[0] == "click" && words.Length == 2)
		Engine.Click(float.Parse(words[1], CultureInfo.InvariantCulture));
	else if (words[0] == "tap" && words.Length >= 2)
	{
		GameObject target = GameObject.Find(words[1]);
		if (target == null)
			Console.WriteLine("No active object " + words[1]);
		else
			target.SendMessage(words.Length > 2 ? words[2] : "OnClick");
		Engine.Frame();
	}
	else if (words[0] == "look")
	{
		foreach (GameObject go in Engine.objects)
			if (go.activeInHierarchy && (go.GetComponent<Collider>() != null || go.GetComponent<Renderer>() != null))
				Console.WriteLine(go.name + " at " + go.transform.position + " scale " + go.transform.localScale);
	}
	else if (Enum.TryParse(words[0], out key))
		Engine.Press(key);
	else
		Console.WriteLine("Unknown command: " + line);
}
Engine.Quit();
